// Plain stand-in for the Unity engine (not Unity itself): GUI elements, animation, sound, camera,
// particles, materials and fog. Nothing is drawn or played aloud; the values are kept for whoever reads them.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		// True when the point lies in the element's rect, whether or not it shows.
		public bool HitTest(Vector3 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public class Animation : Behaviour {
		public void Play() {
		}

		public void Play(string animation) {
		}
	}

	public class AudioSource : Behaviour {
		public void Play() {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class ParticleSystem : Component {
		public float duration = 1;
		double end = double.MinValue;

		public void Play() {
			end = Time.now + duration;
		}

		// Stopped until played, and again once its duration has run in game time.
		public bool isStopped { get { return Time.now >= end; } }
	}

	public class Material : Object {
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public void SetVector(string propertyName, Vector4 vector) {
			vectors[propertyName] = vector;
		}
	}

	public static class RenderSettings {
		public static Color fogColor;
		public static float fogStartDistance;
		public static float fogEndDistance;
	}
}
