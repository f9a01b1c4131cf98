/*
 * Stand-in for the Unity engine: Camera, Animator, Sprite and the inspector attributes.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>The camera on the first active object tagged MainCamera.</summary>
		public static Camera main {
			get {
				var o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) {
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	/// <summary>Plays nothing: it keeps the parameters set on it and its speed.</summary>
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public float speed = 1f;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

		internal override Component Copy(GameObject owner) {
			var copy = (Animator)base.Copy(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	/// <summary>A blank placeholder for the game's art.</summary>
	public class Sprite : Object { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
