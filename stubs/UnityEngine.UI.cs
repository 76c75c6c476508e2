// Stand-in for the Unity engine's UI and events: only the members that the game's scripts call.
using System;

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		float fill = 1;

		// Clamped to 0..1, as Unity does.
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}

	// StandIn.Click is the host's way to click it.
	public class Button : MonoBehaviour {
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener (UnityAction call) {
			calls += call;
		}

		public void Invoke () {
			if (calls != null)
				calls ();
		}
	}
}
