// Stand-in for UnityEngine.Transform and RectTransform: a plain hierarchy of positions. World position
// = parent's world position + parent's world scale x local position; rotation does not move children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the world position. As in Unity, a transform cannot become its own ancestor.</summary>
		public void SetParent(Transform p)
		{
			for (Transform t = p; t != null; t = t.parentTransform)
				if (t == this) { Debug.Log("Cannot make " + name + " a child of itself"); return; }
			Vector3 world = position;
			Adopt(p);
			position = world;
		}

		internal void Adopt(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		internal void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			euler = other.euler;
		}

		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public Vector3 lossyScale
		{
			// Scale here ignores rotation, unlike Unity's lossyScale, which takes the ancestors'
			// rotations into account.
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Quaternion localRotation { get { return Quaternion.Euler(euler); } set { euler = value.euler; } }

		public Vector3 eulerAngles
		{
			get { return Quaternion.Euler(WorldEuler()).eulerAngles; }
			set { euler = parentTransform == null ? value : value - parentTransform.WorldEuler(); }
		}

		/// <summary>
		/// World rotation here is the plain sum of each ancestor's Euler angles, where Unity
		/// composes the rotations as quaternions; the two agree only for turns about a single axis.
		/// </summary>
		Vector3 WorldEuler() { return parentTransform == null ? euler : parentTransform.WorldEuler() + euler; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
