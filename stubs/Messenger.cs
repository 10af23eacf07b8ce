// Stands in for the Messenger plug-in: a static event bus keyed by string and by the listener's signature.
using System;
using System.Collections.Generic;

public static class Messenger
{
	/// <summary>
	/// Keyed by name and delegate type, so other signatures under one name coexist and a mismatched
	/// broadcast is silent; the plug-in throws in both cases.
	/// </summary>
	static Dictionary<(string, Type), Delegate> listeners = new Dictionary<(string, Type), Delegate>();

	public static void AddListener(string eventType, Callback handler) => Add(eventType, handler);
	public static void AddListener<T>(string eventType, Callback<T> handler) => Add(eventType, handler);
	public static void RemoveListener(string eventType, Callback handler) => Remove(eventType, handler);
	public static void RemoveListener<T>(string eventType, Callback<T> handler) => Remove(eventType, handler);
	public static void Broadcast(string eventType) => Find<Callback>(eventType)?.Invoke();
	public static void Broadcast<T>(string eventType, T arg1) => Find<Callback<T>>(eventType)?.Invoke(arg1);

	static void Add(string eventType, Delegate handler)
	{
		listeners.TryGetValue((eventType, handler.GetType()), out Delegate old);
		listeners[(eventType, handler.GetType())] = Delegate.Combine(old, handler);
	}

	static void Remove(string eventType, Delegate handler)
	{
		if (listeners.TryGetValue((eventType, handler.GetType()), out Delegate old))
			listeners[(eventType, handler.GetType())] = Delegate.Remove(old, handler);
	}

	static T Find<T>(string eventType) where T : Delegate => listeners.TryGetValue((eventType, typeof(T)), out Delegate handlers) ? (T)handlers : null;
}
