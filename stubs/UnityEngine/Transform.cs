// Stand-in for UnityEngine's Transform: local position and rotation under a parent, world values computed through the parents (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parent_;
		internal List<Transform> children = new List<Transform>();
		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		// Keeps the world position and rotation; the child goes last among the new parent's children.
		public Transform parent
		{
			get => parent_;
			set
			{
				if (ReferenceEquals(value, parent_)) return;
				Vector3 p = position; Quaternion r = rotation;
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
				position = p; rotation = r;
				gameObject.Sync(gameObject.activeInHierarchy);
			}
		}

		public Vector3 position
		{
			get => parent_ is null ? localPosition : parent_.position + parent_.rotation * localPosition;
			set => localPosition = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
		}
		public Quaternion rotation
		{
			get => parent_ is null ? localRotation : parent_.rotation * localRotation;
			set => localRotation = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	}
}
