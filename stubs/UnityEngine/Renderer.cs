// Stands in for UnityEngine's renderers (Renderer, SpriteRenderer, LineRenderer), Sprite and Material: values kept, nothing drawn.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		// A blank sprite: 100 x 100 pixels at 100 pixels a unit, pivot in the middle; the host may set others.
		public Rect textureRect = new Rect(0, 0, 100, 100);
		public Vector2 pivot = new Vector2(50, 50);
		public float pixelsPerUnit = 100;
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material => mat ??= new Material();
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				float ppu = sprite.pixelsPerUnit, w = sprite.textureRect.width / ppu, h = sprite.textureRect.height / ppu;
				Vector3 c = new Vector3((w / 2 - sprite.pivot.x / ppu) * s.x, (h / 2 - sprite.pivot.y / ppu) * s.y, 0);
				return new Bounds(transform.position + c, new Vector3(Mathf.Abs(w * s.x), Mathf.Abs(h * s.y), 0));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= positions.Length) System.Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}

		public void SetColors(Color start, Color end) { }   // nothing drawn
	}
}
