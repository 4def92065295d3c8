// Plain stand-in for Unity's UI, with no rendering: what each element shows, and clicks that play/ sends.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	public class Button : Behaviour {
		public System.Action onClick;

		// Reaches the handler only while the Button and its Canvas are enabled, as in Unity.
		public void Click() {
			if (enabled && GetComponentInParent<Canvas>().enabled) {
				onClick();
			}
		}
	}
}
