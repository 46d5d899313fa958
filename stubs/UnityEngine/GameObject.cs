// Stand-in for UnityEngine.GameObject (Unity engine): name, tag, layer, activation, components, children, Find by name or tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool self = true, dead, prefab, keep;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.all.Add(this);
			Engine.version++;
		}

		internal override bool Dead => dead;
		public GameObject gameObject => this;
		public Transform transform => (Transform)comps[0];
		internal GameObject Root => transform.root.gameObject;
		internal bool InPrefab => Root.prefab;
		internal bool Live => !dead && activeInHierarchy && !InPrefab;

		public bool activeSelf => self;
		public bool activeInHierarchy
		{
			get { for (Transform t = transform; t != null; t = t.par) if (!t.go.self) return false; return true; }
		}

		public void SetActive(bool value)
		{
			if (self == value || dead) return;
			self = value;
			Engine.version++;
			Engine.Refresh(this);
		}

		public bool CompareTag(string t) => tag == t;

		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type.IsInstanceOfType(transform)) return transform;
				var r = (Transform)Activator.CreateInstance(type, true);
				transform.MoveTo(r);
				r.go = this;
				comps[0] = r;
				return r;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Refresh(this, c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.gone && type.IsInstanceOfType(c));
		public T[] GetComponents<T>() => comps.Where(c => !c.gone && c is T).Cast<T>().ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Engine.Subtree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.SendMessage(this, methodName, value, options);

		public static GameObject Find(string name) => Engine.Find(name, false);

		/// <summary>
		/// Unlike Unity, which throws when the tag is not defined in the project, any tag string is
		/// accepted here, and an unknown one just gives null (or an empty array below).
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects(false).FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects(false).Where(g => g.tag == tag).ToArray();
	}
}
