// Stand-in for NGUI's EventDelegate (NGUI isn't here): a callback kept in lists that widgets run on their events.
using System.Collections.Generic;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();
	Callback mCallback;
	public bool oneShot;

	public EventDelegate(Callback call) { mCallback = call; }
	public bool Execute() { if (mCallback == null) return false; mCallback(); return true; }
	// Instantiate copies a serialized delegate with its prefab, its target component remapped to the clone's
	internal EventDelegate Clone(System.Func<object, object> remap)
	{
		object target = mCallback != null && mCallback.Target is UnityEngine.Object ? remap(mCallback.Target) : null;
		return new EventDelegate(target == null ? mCallback : (Callback)System.Delegate.CreateDelegate(typeof(Callback), target, mCallback.Method)) { oneShot = oneShot };
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
		{
			if (d == null) continue;
			d.Execute();
			if (d.oneShot) list.Remove(d);
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback call, bool oneShot = false)
	{
		foreach (EventDelegate d in list) if (d.mCallback == call) return d;
		EventDelegate e = new EventDelegate(call) { oneShot = oneShot };
		list.Add(e);
		return e;
	}

	public static void Set(List<EventDelegate> list, Callback call) { list.Clear(); Add(list, call); }
	public static bool Remove(List<EventDelegate> list, Callback call) { return list.RemoveAll(d => d.mCallback == call) > 0; }
}

namespace AnimationOrTween
{
	public enum Trigger { OnClick, OnHover, OnPress, OnHoverTrue, OnHoverFalse, OnPressTrue, OnPressFalse, OnDoubleClick }
}
