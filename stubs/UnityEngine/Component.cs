// Stand-in for UnityEngine.Component and Behaviour (Unity engine): the parts attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool gone;

		internal override bool Dead => gone || go == null || go.dead;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		/// <summary>
		/// Any string is compared as it stands, while Unity reports an error for a tag that is not
		/// defined.
		/// </summary>
		public bool CompareTag(string t) => go.tag == t;
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			go.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; if (go != null) Engine.Refresh(go, this); }
		}
	}
}
