// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). Plain: no rendering, no physics; the host (see Host.cs) drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>As in Unity, the object goes at the end of the current frame.</summary>
		public static void Destroy(Object obj) { Host.Destroy(obj); }

		internal void DestroyNow()
		{
			if (this is GameObject go) Host.DestroyObject(go);
			else if (this is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keptOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			Transform t = rect ? new RectTransform() : new Transform();
			t.gameObject = this;
			components.Add(t);
			Host.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Host.Activated(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Host.building && activeInHierarchy) Host.Awaken(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree(includeInactive)) yield return g;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentsInChildren<Component>().FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	/// <summary>Positions and angles are plain offsets: a child's world value is its parent's plus its own.</summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localAngles;
		public Vector3 localPosition;

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 localEulerAngles { get { return Wrap(localAngles); } set { localAngles = value; } }

		public Vector3 eulerAngles
		{
			get { return Wrap(parent == null ? localAngles : parent.eulerAngles + localAngles); }
			set { localAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		/// <summary>The local up axis, turned by the z angle (the game is ridden in the x-y plane).</summary>
		public Vector3 up
		{
			get { float z = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(-(float)Math.Sin(z), (float)Math.Cos(z), 0); }
		}

		static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		/// <summary>A name or a path such as "Body/Player"; inactive children are found too.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (!was && value && awoken && gameObject.activeInHierarchy) Host.Send(this, "OnEnable");
			}
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.Error.WriteLine(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Send(this, methodName)); }
		public void StopCoroutine(IEnumerator routine) { Host.StopRoutine(this, routine); }

		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Host.Cancel(this, methodName); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
