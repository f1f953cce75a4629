// Stand-in for the Unity engine (not Unity's code): objects, components and the scene they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) {
			return (object)o != null && !o.destroyed;
		}

		// Clones a GameObject with a copy of each component into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)");
			clone.components.Clear();
			foreach (var component in source.components) {
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var component in clone.components) Host.Call(component, "Awake");
			return clone;
		}

		public static void Destroy (Object obj) {
			Host.destroyQueue.Add(obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		Transform ownTransform;

		public Transform transform { get { return ownTransform; } internal set { ownTransform = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault(o => o.name == name);
		}

		public Component AddComponent (string className) {
			var type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className))
				.First(t => t != null);
			return AddComponent(type);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Host.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A method that no component has is skipped in silence; Unity's SendMessage logs an error
		/// in that case, since it requires a receiver by default.
		/// </summary>
		public void SendMessage (string methodName) {
			Send(methodName, null);
		}

		internal void Send (string methodName, object value) {
			foreach (var component in components.ToArray()) Host.Call(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }

		/// <summary>
		/// This makes a shallow copy, so arrays and other reference fields are shared with the
		/// original, whereas Unity's Instantiate gives the clone its own copies of serialized
		/// fields.
		/// </summary>
		internal virtual Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum Space { World }

	// No parents here: local and world values are the same.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		// The box of a renderer or collider: centred on the position, size localScale.
		internal Bounds box { get { return new Bounds(position, localScale); } }

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}

		/// <summary>
		/// This only subtracts the position; Unity's InverseTransformPoint also undoes rotation and
		/// scale.
		/// </summary>
		public Vector3 InverseTransformPoint (float x, float y, float z) {
			return new Vector3(x, y, z) - position;
		}
	}
}
