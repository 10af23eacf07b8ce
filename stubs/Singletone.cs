// Stands in for the plug-ins' singleton helper: the first use creates a GameObject with T and keeps it.
using UnityEngine;

public static class Singletone<T> where T : Component, new()
{
	static T created;

	public static T instance => created ??= new GameObject(typeof(T).Name).AddComponent<T>();
}
