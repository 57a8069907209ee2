// Stand-in for NGUI's EventDelegate: a callback held in a list (onClick, onChange, onFinished).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public void Execute() => mCallback?.Invoke();

	// Delegates compare equal when they share target and method, so two `new Callback(obj.M)` match.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (var d in list)
			if (Equals(d.mCallback, callback)) return d;
		var ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		int i = list == null ? -1 : list.FindIndex(d => Equals(d.mCallback, callback));
		if (i < 0) return false;
		list.RemoveAt(i);
		return true;
	}

	// Runs over a copy, so a callback may remove itself or add others.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var d in list.ToArray()) d.Execute();
	}
}
