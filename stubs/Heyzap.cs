// Stand-in for the Heyzap ad SDK: there is no ad network here. Fetch makes a video available unless the
// host has set noFill; Show plays it to its end at once ("show", then "hide") and uses it up.
namespace Heyzap {

	public class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);

		public static bool noFill;
		internal static bool available;
		static AdDisplayListener listener;

		public static void SetDisplayListener (AdDisplayListener displayListener) {
			listener = displayListener;
		}

		public static void Fetch () {
			if (!noFill)
				available = true;
		}

		public static bool IsAvailable () {
			return available;
		}

		public static void Show () {
			if (!available)
				return;
			available = false;
			if (listener != null) {
				listener ("show", "default");
				listener ("hide", "default");
			}
		}
	}
}
