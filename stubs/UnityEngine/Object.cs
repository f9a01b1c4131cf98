/*
 * Stand-in for the Unity engine: Object, ScriptableObject, GameObject and the component classes,
 * with only the members that the game's scripts call. Messages (Awake, OnEnable, ...) are sent by
 * Engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		/// <summary>Copies a GameObject with its components and children; the copy starts at once.</summary>
		public static T Instantiate<T>(T original) where T : Object {
			// Only a GameObject can be copied here: any other Object fails this cast, whereas
			// Unity's Instantiate also takes a component and returns that component of the copy.
			var copy = ((GameObject)(Object)original).Copy(null);
			copy.name = original.name + "(Clone)";
			Engine.Wake(copy);
			return (T)(Object)copy;
		}

		/// <summary>Removes a GameObject at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// A component fails this cast, whereas Unity's Destroy also removes a single
			// component.
			Engine.Destroy((GameObject)obj);
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject {
			return Activator.CreateInstance<T>();
		}
	}

	public class Component : Object {
		internal bool awoken, enabled, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal virtual Component Copy(GameObject owner) {
			// The copy is shallow, so references to objects inside the original keep pointing at
			// them, whereas Unity points such references at the copies.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.enabled = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) {
			if (active != value) { Engine.Change(this, () => active = value); }
		}

		public T AddComponent<T>() where T : Component {
			var component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			Engine.Enable(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (var component in components) {
				if (component is T found) { return found; }
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>Searches this object, then its children depth first.</summary>
		public T GetComponentInChildren<T>() {
			var found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>The first active object with this tag, or null.</summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Copy(Transform parent) {
			var copy = new GameObject(name) { tag = tag, active = active };
			Engine.Quietly(() => copy.transform.parent = parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (var component in components) { copy.components.Add(component.Copy(copy)); }
			for (int i = 0; i < transform.childCount; i++) { transform.GetChild(i).gameObject.Copy(copy.transform); }
			return copy;
		}
	}
}
