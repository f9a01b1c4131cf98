/*
 * Stand-in for the Unity engine: Transform and RectTransform. Position is the parent's position
 * plus localPosition; rotation is kept as angles and does not turn positions. Every object gets a
 * RectTransform, whose anchoredPosition is its local x and y.
 */
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get; set; }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				var world = position;
				Engine.Change(gameObject, () => {
					if (parentTransform != null) { parentTransform.children.Remove(this); }
					parentTransform = value;
					if (value != null) { value.children.Add(this); }
				});
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulers) {
			var angles = eulerAngles + eulers;
			eulerAngles = new Vector3(angles.x % 360f, angles.y % 360f, angles.z % 360f);
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			localPosition += translation;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
