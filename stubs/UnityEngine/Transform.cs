// Stand-in for UnityEngine.Transform and RectTransform (Unity engine): position, rotation and scale in a parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform par;
		internal List<Transform> kids = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }

		public Vector3 position
		{
			get => par == null ? lp : par.TransformPoint(lp);
			set => lp = par == null ? value : par.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => par == null ? lr : par.rotation * lr;
			set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(q.x, s.x), Div(q.y, s.y), Div(q.z, s.z));
		}

		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(Vector3 v, Space space) => position += space == Space.World ? v : rotation * v;
		public void Rotate(Vector3 euler)
		{
			Quaternion q = lr * Quaternion.Euler(euler);
			float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			lr = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public Transform parent { get => par; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (t.par != null) t = t.par; return t; } }
		public Transform GetChild(int i) => kids[i];

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform a = p; a != null; a = a.par) if (a == this) return;
			Vector3 wp = position, sc = lossyScale;
			Quaternion wr = rotation;
			par?.kids.Remove(this);
			par = p;
			p?.kids.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
			}
			Engine.version++;
			if (go != null) Engine.Refresh(go);
		}

		public int GetSiblingIndex() => par == null ? 0 : par.kids.IndexOf(this);
		public void SetSiblingIndex(int i) { if (par == null) return; par.kids.Remove(this); par.kids.Insert(Mathf.Clamp(i, 0, par.kids.Count), this); }
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		// hands this transform's place and values to its replacement (AddComponent<RectTransform>)
		internal void MoveTo(Transform r)
		{
			r.lp = lp; r.lr = lr; r.ls = ls; r.par = par; r.kids = kids;
			if (par != null) par.kids[par.kids.IndexOf(this)] = r;
			foreach (Transform k in kids) k.par = r;
			gone = true;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Taken as the plain local position with anchors ignored, whereas Unity measures it from
		/// the anchor reference point; sizeDelta and pivot below are only stored and drive no
		/// layout.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
	}
}
