// Stand-in for UnityEngine.Object (Unity engine): names, fake null after Destroy, Instantiate, Destroy, DontDestroyOnLoad, FindObjectsOfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int serials;
		internal readonly int serial = ++serials;
		string nm = "";

		public string name
		{
			get => this is Component c && c.go != null ? c.go.name : nm;
			set { if (this is Component c && c.go != null) c.go.name = value; else nm = value; }
		}

		internal virtual bool Dead => false;

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.Dead, bn = (object)b == null || b.Dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object x ? this == x : o == null && Dead;
		public override int GetHashCode() => serial;
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });
		}

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
		public static void DestroyObject(Object obj, float t = 0) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.go;
			// Unity warns and does nothing for a child object; this marks the whole root as kept
			// instead.
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.Objects(false).SelectMany(g => g.comps).Where(c => !c.gone && type.IsInstanceOfType(c)).ToList();
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
}
