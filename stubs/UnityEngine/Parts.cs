// Stand-in for the Unity engine, not Unity: cameras, canvases, animations, renderers, art and
// audio sources as plain state holders. Nothing is drawn or heard.
namespace UnityEngine {

	public class Camera : Behaviour {

		public float fieldOfView = 60f;
	}

	public class Canvas : Behaviour {
	}

	public class Animation : Behaviour {

		public bool isPlaying;

		public bool Play () {
			isPlaying = true;
			return true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Material : Object {
	}

	public class Texture : Object {
	}

	public class Renderer : Component {

		public Material[] materials = new Material[0];

		public Material material {
			get { return materials.Length > 0 ? materials[0] : null; }
			set { materials = new Material[] { value }; }
		}
	}

	public class AudioSource : Behaviour {

		public bool loop;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class RectTransform {

		public Vector2 pivot;
	}
}
