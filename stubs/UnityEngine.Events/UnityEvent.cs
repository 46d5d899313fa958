// Stands in for UnityEngine.Events (UnityAction delegates and UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public class UnityEvent
	{
		/// <summary>
		/// Unlike Unity's UnityEvent, listeners here can never be removed.
		/// </summary>
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
}
