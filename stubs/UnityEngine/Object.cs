// Stand-in for the Unity engine, which does not run here and is not rebuilt: only the members that
// the scripts and the host call, each doing its plain work. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Clones a GameObject with its components into the running scene, copying their public
		/// fields as Unity copies serialized fields, and sends Awake to the clone's behaviours.
		/// </summary>
		public static Object Instantiate(Object original) {
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			foreach (var component in source.components) {
				var copy = component is Transform ? clone.transform : clone.Attach((Component)Activator.CreateInstance(component.GetType()));
				foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					field.SetValue(copy, field.GetValue(component));
				}
			}
			foreach (var component in clone.components.ToList()) {
				Engine.Send(component, "Awake");
			}
			return clone;
		}

		/// <summary>
		/// The components of that type on the active objects of the running scene, in an array whose
		/// element type is that type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) {
			var found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) {
		}

		/// <summary>
		/// With inScene false the object is an asset, such as a prefab, that gets no messages.
		/// </summary>
		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = Attach(new Transform());
			if (inScene) {
				Engine.objects.Add(this);
			}
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		internal T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// Unity's old shortcut for GetComponent&lt;AudioSource&gt;().
		/// </summary>
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Transform parent { get; set; }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}
}
