// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only what the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// `if (obj)` is false for null and for destroyed objects.
		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// Only a GameObject can be destroyed here: a Component argument throws
		/// InvalidCastException, while Unity removes just that component.
		/// </summary>
		public static void Destroy (Object obj, float t) => Engine.Destroy((GameObject)obj, t);
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool self = true;

		// A UI object is made with typeof(RectTransform), as in Unity.
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			Engine.Objects.Add(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		/// <summary>
		/// Only Awake is sent when an object is activated here; Unity also sends OnEnable and
		/// OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			self = value;
			Engine.WakeUp(this);
		}

		public T AddComponent<T> () where T : Component, new() => Attach(new T());

		T Attach<T> (T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () => components.Find(c => c is T) is T found ? found : default;

		public static GameObject Find (string name) => Engine.Objects.Find(o => o.activeInHierarchy && o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.Objects.Find(o => o.activeInHierarchy && o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
	}

	public class Component : Object {

		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	// World position and rotation; a child keeps its place relative to its parent.
	public class Transform : Component {

		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// Parent scale is ignored here; in Unity the world position also applies each parent's
			// localScale.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt (Transform target) => LookAt(target.position, Vector3.up);

		public void LookAt (Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
	}

	public class RectTransform : Transform {

		public Vector2 sizeDelta;
		public Vector2 pivot;
	}
}
