// Stand-in for Unity's object model: Object, GameObject, Component, MonoBehaviour, Transform and
// RectTransform, with the members that the game's scripts and the console host use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceID = 0;
		readonly int instanceID = ++nextInstanceID;
		internal bool destroyed;
		[SerializeField] string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public int GetInstanceID() { return instanceID; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) { Engine.Root(target).dontDestroyOnLoad = true; }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Instantiate(original, parent, null); }
		/// <summary>
		/// The rotation is ignored; Unity applies it to the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, null, position);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;
		internal bool dontDestroyOnLoad;

		public GameObject(string name) : this(name, false) { }
		/// <summary>A UI object: its transform is a RectTransform.</summary>
		public GameObject(string name, bool ui)
		{
			this.name = name;
			Attach(ui ? new RectTransform() : new Transform());
			Engine.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Awake(this);
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Attach(Engine.Create(typeof(T)));
			Engine.Awake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		/// <summary>
		/// Also gathers components on inactive objects, unlike Unity, whose overload without
		/// includeInactive skips them; Unity also returns an array.
		/// </summary>
		public List<T> GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}
	}

	public class Transform : Component
	{
		[SerializeField] Vector3 m_LocalPosition;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } }
		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		// Only translation: a parent moves its children.
		public Vector3 position
		{
			get { return parentTransform == null ? m_LocalPosition : parentTransform.position + m_LocalPosition; }
			set { m_LocalPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Engine.roots.Remove(go);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			else if (!go.destroyed) Engine.roots.Add(go);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Same as localPosition here; Unity measures it from the anchors' reference point.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
		/// <summary>Host: the screen pixels it covers, when it stops touches; none by default.</summary>
		public Rect screenArea;
	}
}
