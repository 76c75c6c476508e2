// Stand-in for the Heyzap ad SDK: there is no ad network here. Fetch makes a video available unless the
// host has set noFill; Show plays it at once ("show", its result, then "hide") and uses it up. The result is
// "incentivized_result_complete", or "incentivized_result_incomplete" when the host has set closedEarly.
namespace Heyzap {

	public class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);

		public static bool noFill;
		public static bool closedEarly;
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
				listener (closedEarly ? "incentivized_result_incomplete" : "incentivized_result_complete", "default");
				listener ("hide", "default");
			}
		}
	}
}
