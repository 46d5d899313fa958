// Stands in for UnityEngine.EventSystems (EventSystem, PointerEventData, RaycastResult): there is no UI to hit, so RaycastAll finds nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current
		{
			get
			{
				foreach (var g in Engine.Objects(false))
					if (g.GetComponent<EventSystem>() is EventSystem e && e.enabled) return e;
				return new GameObject("EventSystem").AddComponent<EventSystem>();
			}
		}

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
	}

	public class PointerEventData
	{
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}
