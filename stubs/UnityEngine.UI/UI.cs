// Stands in for UnityEngine.UI (Graphic, Text, Image, Button): values kept, nothing drawn; onClick runs its listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// <summary>
		/// Adds a RectTransform when the transform is not one; in Unity a Graphic's transform
		/// always is one.
		/// </summary>
		public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }

		public void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.textureRect.width, sprite.textureRect.height);
		}
	}

	public class Button : Behaviour
	{
		[System.Serializable] public class ButtonClickedEvent : UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
