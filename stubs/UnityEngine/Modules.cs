// Stand-in for the Unity engine's modules that the game's scripts call: time, input, saved prefs,
// application, sound, physics, particles, GUI and UI text. No physics simulation, rendering or sound:
// those values are what the example sets or reports. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { Escape, R, F1 }

	// A key typed into the example is down and up within one frame.
	public static class Input {

		public static bool GetKeyDown (KeyCode key) => Engine.Keys.Contains(key);

		public static bool GetKeyUp (KeyCode key) => Engine.Keys.Contains(key);

		public static float GetAxis (string axisName) => Engine.Axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	public static class PlayerPrefs {

		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt (string key) => prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt (string key, int value) => prefs[key] = value;
	}

	public static class Debug {

		public static void Log (object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { WindowsPlayer, WindowsEditor, WindowsWebPlayer, Android, IPhonePlayer }

	public static class Application {

		public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
		public static int loadedLevel => Engine.level;
		public static string loadedLevelName => Engine.Scenes[Engine.level].name;
		public static int levelCount => Engine.Scenes.Count;

		public static void LoadLevel (int index) => Engine.pendingLevel = index;

		public static void LoadLevel (string name) => Engine.pendingLevel = Engine.Scenes.FindIndex(scene => scene.name == name);

		public static void OpenURL (string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit () {
			Console.WriteLine("Application.Quit: the game quits");
			Engine.quit = true;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {

		public bool isPlaying, playOnAwake, loop;
		public float volume = 1, pitch = 1, minDistance = 1;
		public AudioRolloffMode rolloffMode;

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;

		public void Pause () => isPlaying = false;
	}

	public static class AudioListener {

		public static float volume = 1;
	}

	public class Rigidbody : Component {

		public Vector3 velocity, centerOfMass;
		public bool isKinematic;
	}

	// An axis-aligned box of `size` (the scene's value) at the object's position.
	public class Collider : Component {

		public Vector3 size;

		public Bounds bounds => new Bounds(transform.position, size);
	}

	public struct WheelHit {

		public float sidewaysSlip;
	}

	// rpm and the ground hit's sidewaysSlip are what the example sets.
	public class WheelCollider : Component {

		public float motorTorque, steerAngle, rpm, radius, suspensionDistance, sidewaysSlip;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit { sidewaysSlip = sidewaysSlip };
			return true;
		}
	}

	public struct RaycastHit {

		public Vector3 point;
	}

	public class Collision {

		public GameObject gameObject;
	}

	public static class Physics {

		// The nearest active collider box that the ray enters within maxDistance; a ray that starts
		// inside a box does not hit it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = default;
			float nearest = maxDistance;
			bool found = false;
			foreach (GameObject o in Engine.Objects) {
				if (!o.activeInHierarchy || !(o.GetComponent<Collider>() is Collider collider)) continue;
				Bounds box = collider.bounds;
				if (box.Contains(origin)) continue;
				float enter = 0, exit = float.MaxValue;
				float[] from = { origin.x, origin.y, origin.z }, way = { direction.x, direction.y, direction.z };
				float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
				for (int i = 0; i < 3; i++) {
					if (way[i] == 0) {
						if (from[i] < min[i] || from[i] > max[i]) exit = -1;
						continue;
					}
					float a = (min[i] - from[i]) / way[i], b = (max[i] - from[i]) / way[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit && enter <= nearest) {
					nearest = enter;
					hit.point = origin + direction * enter;
					found = true;
				}
			}
			return found;
		}
	}

	public class Camera : Behaviour {
	}

	public class ParticleSystem : Component {

		public bool enableEmission;
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class HideInInspectorAttribute : Attribute {
	}

	public class Texture {
	}

	public class Texture2D : Texture {
	}

	public class GUISkin {
	}

	public class GUIText : Behaviour {

		public string text;
	}

	public static class Screen {

		public static int width => 800;
		public static int height => 480;
	}

	// No renderer: GUI draws nothing.
	public static class GUI {

		public static GUISkin skin;
		public static Color color;

		public static void DrawTexture (Rect position, Texture image) {
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text;
		public Color color;
	}
}
