// Stand-in for the Unity engine, which is not rebuilt: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static void Destroy(Object o) {
			// Marks the object destroyed at once, where Unity waits until the end of the frame;
			// for a GameObject only its own components are marked, while Unity also destroys its
			// child objects.
			o.destroyed = true;
			if (o is GameObject gameObject)
				foreach (Component c in gameObject.components) c.destroyed = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();

		public Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(required.type)) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SetActiveRecursively(bool state) {
			foreach (GameObject o in transform.Tree()) o.active = state;
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				var method = behaviour.GetType().GetMethod(methodName, Engine.Flags);
				if (method == null) continue;
				received = true;
				Engine.Invoke(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Engine.Log.Add("error: SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);

		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject primitive = new GameObject(type.ToString());
			// Adds a bare Collider only, where Unity's primitive also gets a mesh filter, a
			// renderer and a sphere collider.
			primitive.AddComponent(typeof(Collider));
			return primitive;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Camera camera => gameObject.camera;
		public Animation animation => gameObject.animation;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		/// <summary>Itself, then its children depth-first in the order they were parented.</summary>
		public Component[] GetComponentsInChildren(Type type) =>
			transform.Tree().SelectMany(o => o.components.Where(type.IsInstanceOfType)).ToArray();

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Returns nothing and is not tied to this behaviour, so unlike Unity the coroutine keeps
		/// running after the behaviour is destroyed or its object made inactive.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);

		public static void print(object message) => Engine.Log.Add(message + "");
	}

	public enum Space { Self }

	public enum PrimitiveType { Sphere }

	/// <summary>Positions are not inherited: the parent only makes the hierarchy.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward {
			get => rotation * new Vector3(0, 0, 1);
			set => rotation = Quaternion.LookRotation(value);
		}

		public Vector3 up => rotation * Vector3.up;

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) =>
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		internal IEnumerable<GameObject> Tree() => children.SelectMany(c => c.Tree()).Prepend(gameObject);
	}
}
