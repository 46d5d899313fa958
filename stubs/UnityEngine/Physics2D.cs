// Stand-in for Unity's 2D physics (Unity engine): Collider2D, CircleCollider2D, BoxCollider2D, Rigidbody2D, Collision2D,
// Physics2D.Raycast, RaycastHit2D, Ray2D and LayerMask. Plain overlap tests raise trigger and collision messages;
// the only response: a body's solid collider is pushed out of a solid collider that has no body.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		/// <summary>
		/// Only these three names are known, with fixed numbers; Unity reads the layer names from
		/// the project settings.
		/// </summary>
		public static int NameToLayer(string name) => name == "Default" ? 0 : name == "Coin" ? 8 : name == "Coin2" ? 9 : -1;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal Vector2 c, h;   // this frame's world centre and half size ((R, R) for a circle)
		internal Vector2 Center => transform.TransformPoint(offset);
		/// <summary>
		/// Boxes and circles stay axis-aligned whatever the transform's rotation, unlike Unity's
		/// colliders, which rotate with it.
		/// </summary>
		internal abstract Vector2 Half { get; }
		internal abstract bool Contains(Vector2 p);
		public Bounds bounds => new Bounds(Center, (Vector3)(Half * 2));
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float R { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override Vector2 Half => new Vector2(R, R);
		internal override bool Contains(Vector2 p) => (p - Center).Sq() <= R * R;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
		internal override bool Contains(Vector2 p) { Vector2 d = p - Center, h = Half; return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y; }
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }   // the other one
		public GameObject gameObject => collider.gameObject;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool simulated = true;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
			velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
	}

	public struct Ray2D
	{
		public Vector2 origin { get; set; }
		public Vector2 direction { get; set; }
		public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public Transform transform => collider?.transform;
		public static implicit operator bool(RaycastHit2D h) => h.collider != null;
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly Vector2 gravity = new Vector2(0, -9.81f);
		internal static HashSet<(int, int)> contacts = new HashSet<(int, int)>();

		/// <summary>
		/// Samples points every 0.02 units up to at most 200, so a collider thinner than a step can
		/// be missed and the hit point is the sample, not the exact surface Unity reports; a zero
		/// direction tests only the origin.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			float len = (float)Math.Sqrt(direction.Sq());
			List<Collider2D> cols = Colliders();
			for (float s = 0; ; s += 0.02f)
			{
				Vector2 p = len < 1e-6f ? origin : origin + direction * (s / len);
				Collider2D c = At(p, layerMask, cols);
				if (c != null) return new RaycastHit2D { collider = c, point = p };
				if (len < 1e-6f || s + 0.02f > Math.Min(distance, 200)) return new RaycastHit2D();
			}
		}


		static List<Collider2D> Colliders() =>
			Engine.Objects(false).SelectMany(g => g.comps).OfType<Collider2D>().Where(c => c.on && !c.gone).ToList();

		// the topmost (last created) collider under the point whose layer is in the mask
		internal static Collider2D At(Vector2 p, int mask, List<Collider2D> cols = null) =>
			(cols ?? Colliders()).Where(c => (mask & 1 << c.go.layer) != 0 && c.Contains(p)).OrderBy(c => c.serial).LastOrDefault();

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 d = a.c - b.c, hb = b.h, ha = a.h;
			if (Math.Abs(d.x) >= ha.x + hb.x || Math.Abs(d.y) >= ha.y + hb.y) return false;
			if (a is CircleCollider2D && b is CircleCollider2D) return d.Sq() < (ha.x + hb.x) * (ha.x + hb.x);
			if (a is BoxCollider2D && b is BoxCollider2D) return true;
			if (a is BoxCollider2D) { d = d * -1; (ha, hb) = (hb, ha); }
			Vector2 q = new Vector2(d.x - Mathf.Clamp(d.x, -hb.x, hb.x), d.y - Mathf.Clamp(d.y, -hb.y, hb.y));
			return q.Sq() < ha.x * ha.x;
		}

		// one frame: bodies move, then new overlaps raise Enter messages on both sides and lasting trigger overlaps Stay
		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Component> comps = Engine.Objects(false).SelectMany(g => g.comps).ToList();
			foreach (Rigidbody2D rb in comps.OfType<Rigidbody2D>())
			{
				if (rb.gone || !rb.simulated) continue;
				rb.velocity += gravity * (rb.gravityScale * dt);
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}
			List<Collider2D> cols = comps.OfType<Collider2D>().Where(c => c.on && !c.gone).ToList();
			foreach (Collider2D c in cols) { c.c = c.Center; c.h = c.Half; }
			// a body's solid collider is pushed out of a solid collider without a body (a wall), along the shallower axis
			foreach (Collider2D a in cols)
				if (!a.isTrigger && a.go.GetComponent<Rigidbody2D>() is Rigidbody2D rb && rb.simulated)
					foreach (Collider2D b in cols)
						if (!b.isTrigger && b.go != a.go && b.go.GetComponent<Rigidbody2D>() == null && Overlap(a, b))
						{
							Vector2 d = a.c - b.c, p = new Vector2(a.h.x + b.h.x - Math.Abs(d.x), a.h.y + b.h.y - Math.Abs(d.y));
							Vector2 move = p.x < p.y ? new Vector2(Math.Sign(d.x) * p.x, 0) : new Vector2(0, Math.Sign(d.y) * p.y);
							rb.transform.position += (Vector3)move;
							a.c += move;
							if (p.x < p.y) rb.velocity.x = 0; else rb.velocity.y = 0;
						}
			var seen = new HashSet<(int, int)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (a.go == b.go || !Live(a) || !Live(b) || !Overlap(a, b)) continue;
					var key = a.serial < b.serial ? (a.serial, b.serial) : (b.serial, a.serial);
					seen.Add(key);
					bool fresh = !contacts.Contains(key);
					if (a.isTrigger || b.isTrigger)
					{
						string m = fresh ? "OnTriggerEnter2D" : "OnTriggerStay2D";
						Engine.Deliver(a.go, m, b);
						if (Live(b) && Live(a)) Engine.Deliver(b.go, m, a);
					}
					else if (fresh)
					{
						Engine.Deliver(a.go, "OnCollisionEnter2D", new Collision2D { collider = b });
						if (Live(b) && Live(a)) Engine.Deliver(b.go, "OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			// Unlike Unity, no OnTriggerExit2D, OnCollisionStay2D or OnCollisionExit2D is ever
			// sent, and the whole step runs once per frame on deltaTime instead of in fixed steps.
			contacts = seen;
		}

		static bool Live(Collider2D c) => c.on && !c.gone && c.go.Live;
		internal static float Sq(this Vector2 v) => v.x * v.x + v.y * v.y;
	}
}
