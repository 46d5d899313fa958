// Stands in for UnityEngine.Animator: no clips; triggers counted per name, bools not kept (nothing reads them), and the host's animation events run the frame after their trigger.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		class State { public readonly Dictionary<string, int> triggers = new Dictionary<string, int>(); }

		// per instance, so a clone starts afresh; the event list (a field) goes with Instantiate
		static readonly ConditionalWeakTable<Animator, State> states = new ConditionalWeakTable<Animator, State>();
		State S => states.GetValue(this, _ => new State());
		List<(string trigger, Action action, GameObject home)> events = new List<(string, Action, GameObject)>();

		public Dictionary<string, int> triggers => S.triggers;

		public void SetTrigger(string name)
		{
			S.triggers[name] = S.triggers.GetValueOrDefault(name) + 1;
			foreach (var e in events)
				if (e.trigger == name) Engine.Later(Rebind(e.action, e.home), this);
		}

		public void SetBool(string name, bool value) { }

		// Stand-in only: what the clip started by this trigger would call as its animation event.
		public void OnTrigger(string trigger, Action action) { events.Add((trigger, action, gameObject)); }

		// On a clone, an event aimed at a component inside the original object is aimed at the clone's counterpart.
		Action Rebind(Action a, GameObject home)
		{
			if ((object)home == go || !(a.Target is Component c) || (object)c.go == null) return a;
			var path = new List<int>();
			Transform t = c.transform;
			for (; t != null && (object)t != home.transform; t = t.par) path.Insert(0, t.GetSiblingIndex());
			if (t == null) return a;
			Transform mine = transform;
			foreach (int i in path) mine = mine.GetChild(i);
			return (Action)Delegate.CreateDelegate(typeof(Action), mine.go.comps[c.go.comps.IndexOf(c)], a.Method);
		}
	}
}
