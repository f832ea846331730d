// Stand-in for the Unity engine's player loop, for the example and the tests to drive: the build list
// of scenes, scene loading, the frame (Start, FixedUpdate, Update, coroutines, OnGUI), messages found
// by name, coroutines, delayed Destroy, keys and axes. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal static class Engine {

		public const float FrameTime = 0.02f;
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static int level = -1, pendingLevel = -1;
		public static bool quit;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
		static bool building;
		static int frame;
		static double time;

		// A fresh engine: no scene, no saved prefs, time at 0.
		public static void Reset () {
			Objects.Clear();
			routines.Clear();
			doomed.Clear();
			Keys.Clear();
			Axes.Clear();
			PlayerPrefs.prefs.Clear();
			level = pendingLevel = -1;
			quit = false;
			frame = 0;
			time = 0;
			Time.time = 0;
			Time.timeScale = 1;
		}

		public static void Frame () {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			foreach (MonoBehaviour b in Live(false)) {
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour b in Live(true)) Send(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in Live(true)) Send(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (frame > r.frame && time >= r.resumeAt - 1e-6) r.Step();
			}
			foreach (MonoBehaviour b in Live(true)) Send(b, "OnGUI");
			Keys.Clear();
			foreach (var d in doomed.ToArray()) {
				if (time >= d.at - 1e-6) {
					doomed.Remove(d);
					Kill(d.obj);
				}
			}
			EndFrame();
		}

		// Behaviours of active objects, each checked again when its turn comes.
		static IEnumerable<MonoBehaviour> Live (bool started) {
			foreach (GameObject o in Objects.ToArray()) {
				foreach (Component c in o.components.ToArray()) {
					if (c is MonoBehaviour b && b.enabled && o.activeInHierarchy && b.started == started) yield return b;
				}
			}
		}

		// Application.LoadLevel takes effect here, at the end of the frame.
		public static void EndFrame () {
			if (pendingLevel < 0) return;
			level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject o in Objects.ToArray()) o.destroyed = true;
			Objects.Clear();
			routines.Clear();
			doomed.Clear();
			building = true;
			Scenes[level].build();
			building = false;
			Console.WriteLine("Scene " + level + " loaded: " + Scenes[level].name);
			foreach (GameObject o in Objects.ToArray()) WakeUp(o);
		}

		// Awake for each component of an active object that has not had it, then its children.
		public static void WakeUp (GameObject o) {
			if (building || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					Send(c, "Awake");
				}
			}
			foreach (Transform child in o.transform.children.ToArray()) WakeUp(child.gameObject);
		}

		// The physics engine reports a collision: each side gets OnCollisionEnter with the other.
		public static void Collide (GameObject a, GameObject b) {
			foreach (Component c in a.components.ToArray()) Send(c, "OnCollisionEnter", new Collision { gameObject = b });
			foreach (Component c in b.components.ToArray()) Send(c, "OnCollisionEnter", new Collision { gameObject = a });
		}

		// Calls a Unity message by name; an IEnumerator result runs as a coroutine. An exception is
		// printed and the frame goes on, as in Unity.
		static void Send (Component c, string message, params object[] args) {
			if (!(c is MonoBehaviour b)) return;
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.GetTypeArray(args), null);
			if (method == null) return;
			try {
				if (method.Invoke(c, args) is IEnumerator routine) StartCoroutine(b, routine);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		public static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			routine.Step();
		}

		public static void Destroy (GameObject obj, float t) => doomed.Add((obj, time + t));

		static void Kill (GameObject obj) {
			obj.destroyed = true;
			Objects.Remove(obj);
			obj.transform.parent?.children.Remove(obj.transform);
			foreach (Transform child in obj.transform.children.ToArray()) Kill(child.gameObject);
		}

		// A coroutine runs to its next yield; it waits a frame, or the seconds of a WaitForSeconds in
		// scaled time, and ends with its object.
		class Routine {

			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;

			public void Step () {
				try {
					if (owner.gameObject.destroyed || !body.MoveNext()) {
						routines.Remove(this);
						return;
					}
				} catch (Exception e) {
					Console.WriteLine(e);
					routines.Remove(this);
					return;
				}
				frame = Engine.frame;
				resumeAt = body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			}
		}
	}
}
