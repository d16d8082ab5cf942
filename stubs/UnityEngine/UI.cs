// Stand-in for the Unity engine's UI, not Unity: buttons, texts and raw images as plain state.
namespace UnityEngine.UI {

	public class Button : Behaviour {

		public bool interactable = true;
	}

	public class Text : Behaviour {

		public string text = "";
	}

	public class RawImage : Behaviour {

		public Texture texture;
		public readonly RectTransform rectTransform = new RectTransform();
	}
}
