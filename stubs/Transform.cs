// Stand-in for the engine's transforms and math types. A child's position and angles add to its
// parent's; a parent's rotation does not turn its children's offsets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component {
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		/// <summary>Yaw 0 faces +z; positive pitch looks down.</summary>
		public Vector3 forward {
			get {
				double yaw = eulerAngles.y * Math.PI / 180, pitch = eulerAngles.x * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		/// <summary>
		/// This stub adds the angles to the Euler values, whereas Unity's Rotate turns about the
		/// object's own axes, so the two differ once more than one axis turns.
		/// </summary>
		public void Rotate(Vector3 eulers){
			localEulerAngles = localEulerAngles + eulers;
		}

		public void LookAt(Transform target){
			Vector3 d = target.position - position;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
		}

		/// <summary>Keeps the world position, as the engine's SetParent does by default.</summary>
		public void SetParent(Transform newParent){
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
			position = world;
		}

		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild(string name){
			// This stub matches only a plain name, unlike Unity, which also takes a path such as
			// a/b.
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}

		internal override Component Copy(){
			Transform copy = (Transform)base.Copy();
			copy.parent = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class RectTransform : Transform {
		/// <summary>
		/// This stub's pivot starts at (0, 0), unlike Unity, where a new RectTransform has its
		/// pivot at (0.5, 0.5).
		/// </summary>
		public Vector2 pivot;
		public Vector2 anchoredPosition;
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public static float Distance(Vector3 a, Vector3 b){
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString(){
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0f, 0f);

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public override string ToString(){
			return string.Format("({0:F2}, {1:F2})", x, y);
		}
	}

	/// <summary>Held as Euler angles; identity is no turn.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
