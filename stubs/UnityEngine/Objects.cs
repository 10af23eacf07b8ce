// Stands in for the Unity engine: game objects, components and the messages they receive.
// Nothing is drawn; Host runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original)
		{
			// The copy keeps the original's name; Unity's Instantiate appends "(Clone)".
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.position = original.transform.position;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				// Clones get no Awake until the next Host.RunFrame; Unity sends Awake to an active
				// clone inside Instantiate.
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
			{
				Instantiate(child.gameObject).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => Tree(false).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(o => o.components.OfType<T>()).ToArray();

		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value)
		{
			if (!value && activeInHierarchy)
			{
				foreach (GameObject o in Tree(false).ToList())
				{
					o.Send("OnDisable");
				}
			}
			// Activating sends no OnEnable here; Unity sends it.
			activeSelf = value;
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

		internal void Send(string message)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.awake))
			{
				behaviour.Send(message);
			}
		}

		IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeSelf)
				yield break;
			yield return this;
			foreach (Transform child in transform.children)
			{
				foreach (GameObject o in child.gameObject.Tree(includeInactive))
					yield return o;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		// Found by name, public or private, as the engine finds its messages.
		internal void Send(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 worldPosition;

		public Vector3 position
		{
			get => worldPosition;
			set
			{
				Vector3 move = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
				{
					child.position += move;
				}
			}
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation)
		{
			position += translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}
}
