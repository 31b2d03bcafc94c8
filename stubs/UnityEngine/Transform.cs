// A plain stand-in for Unity's engine (nothing drawn or heard): Transform, its hierarchy and spaces.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		internal Vector3 mPos, mScale = new Vector3(1, 1, 1);
		internal Quaternion mRot = Quaternion.identity;
		// eulerAngles reads back as set while the rotation is still the one it made.
		Vector3 mEuler;
		Quaternion mEulerOf;
		bool mHasEuler;

		public Vector3 position
		{
			get => mParent == null ? mPos : mParent.Point(mPos);
			set => mPos = mParent == null ? value : mParent.InversePoint(value);
		}
		public Vector3 localPosition { get => mPos; set => mPos = value; }
		public Vector3 eulerAngles
		{
			get
			{
				var q = rotation;
				return mHasEuler && q.x == mEulerOf.x && q.y == mEulerOf.y && q.z == mEulerOf.z && q.w == mEulerOf.w ? mEuler : q.eulerAngles;
			}
			set
			{
				rotation = Quaternion.Euler(value);
				mEuler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
				mEulerOf = rotation;
				mHasEuler = true;
			}
		}
		public Quaternion rotation
		{
			get => mParent == null ? mRot : Quaternion.Mul(mParent.rotation, mRot);
			set => mRot = Quaternion.Normalize(mParent == null ? value : Quaternion.Mul(Quaternion.Inverse(mParent.rotation), value));
		}
		public Quaternion localRotation { get => mRot; set => mRot = Quaternion.Normalize(value); }
		public Vector3 localScale { get => mScale; set => mScale = value; }
		internal Vector3 lossyScale => mParent == null ? mScale : Vector3.Scale(mParent.lossyScale, mScale);
		public Transform parent
		{
			get => mParent;
			set
			{
				if (ReferenceEquals(value, mParent)) return;
				for (var k = value; k != null; k = k.mParent) if (ReferenceEquals(k, this)) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				bool wasActive = mGo.activeInHierarchy;
				mParent?.mChildren.Remove(this);
				mParent = value;
				value?.mChildren.Add(this);
				position = pos;
				rotation = rot;
				mScale = value == null ? scale : Vector3.Div(scale, value.lossyScale);
				if (wasActive != mGo.activeInHierarchy) Engine.RefreshTree(mGo);
			}
		}
		public Vector3 forward { get => Quaternion.Rotate(rotation, Vector3.forward); set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right { get => Quaternion.Rotate(rotation, Vector3.right); set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
		public int childCount => mChildren.Count;
		public Transform GetChild(int index) => mChildren[index];
		/// <summary>
		/// A root transform stays where it is in this stub. In Unity, SetAsLastSibling also moves a
		/// root object to the end of its scene's list of roots.
		/// </summary>
		public void SetAsLastSibling() { if (mParent != null && mParent.mChildren.Remove(this)) mParent.mChildren.Add(this); }
		public void Translate(Vector3 translation) => position += Quaternion.Rotate(rotation, translation);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Mul(Quaternion.Euler(eulers), rotation);
			else localRotation = Quaternion.Mul(mRot, Quaternion.Euler(eulers));
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), (Space)1);   // in its own space
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (Vector3.Dot(d, d) > 1e-12f) rotation = Quaternion.LookRotation(d);
		}

		internal void CopyFrom(Transform s)
		{
			mPos = s.mPos; mRot = s.mRot; mScale = s.mScale;
			mEuler = s.mEuler; mEulerOf = s.mEulerOf; mHasEuler = s.mHasEuler;
		}

		// From this transform's local space to world space and back.
		internal Vector3 Point(Vector3 p)
		{
			var w = mPos + Quaternion.Rotate(mRot, Vector3.Scale(mScale, p));
			return mParent == null ? w : mParent.Point(w);
		}
		internal Vector3 InversePoint(Vector3 w)
		{
			if (mParent != null) w = mParent.InversePoint(w);
			return Vector3.Div(Quaternion.Rotate(Quaternion.Inverse(mRot), w - mPos), mScale);
		}
	}
	public enum Space { World = 0 }   // any other value (Unity's Self = 1) means the transform's own space
}
