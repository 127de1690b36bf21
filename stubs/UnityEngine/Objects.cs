// Stand-in for the Unity engine (not the engine itself): objects, components and the lifecycle
// that the scripts in src/ rely on, as shared/engine-notes.md describes. Only what src/ and the
// start program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only a Component is removed here, and at once; a GameObject passed in is left as it is,
		/// while Unity destroys a GameObject with its children and defers every destroy to the end
		/// of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component c && c.gameObject != null)
				c.gameObject.RemoveComponent(c);
		}

		/// <summary>
		/// Unity's ToString adds the type in brackets after the name; this stub gives the name
		/// alone.
		/// </summary>
		public override string ToString() => name;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf_ = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.objects.Add(this);
		}

		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelf_)
				return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			if (was == activeInHierarchy)
				return;
			foreach (GameObject go in SelfAndDescendants())
			{
				if (value && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						(c as MonoBehaviour)?.Activate();
				// Deactivation here only stops coroutines and calls no OnDisable, which Unity
				// calls on each enabled behaviour that goes inactive.
				if (!value)
					foreach (Component c in go.components)
						(c as MonoBehaviour)?.StopAllCoroutines();
			}
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.SelfAndDescendants())
					yield return go;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null)
					AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Engine.behaviours.Add(mb);
				if (activeInHierarchy)
					mb.Activate();
			}
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			components.Remove(c);
			c.destroyed = true;
			(c as MonoBehaviour)?.StopAllCoroutines();
		}

		internal void DestroyAll()
		{
			foreach (GameObject go in SelfAndDescendants().ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components.ToArray())
					go.RemoveComponent(c);
				Engine.objects.Remove(go);
			}
		}

		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public Component GetComponentInChildren(Type type)
		{
			foreach (GameObject go in SelfAndDescendants())
				if (go.activeInHierarchy && go.GetComponent(type) is Component c)
					return c;
			return null;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, false);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, true);

		void SendMessage(string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null)
					continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? new object[0]
					: new[] { hasValue && value is IConvertible && ps[0].ParameterType.IsPrimitive
						? Convert.ChangeType(value, ps[0].ParameterType) : value };
				object result = Engine.Invoke(c, m, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb)
					mb.StartCoroutine(routine);
			}
			if (!received)
				Engine.Print("no receiver: " + methodName + " on " + name);
		}

		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;

		public bool enabled
		{
			get => enabled_;
			set
			{
				// Setting false only stores the flag in this stub; Unity also calls OnDisable.
				if (enabled_ == value)
					return;
				enabled_ = value;
				if (value && gameObject != null && gameObject.activeInHierarchy)
					(this as MonoBehaviour)?.Activate();
			}
		}
	}

	/// <summary>A running coroutine and when it may go on.</summary>
	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int resumeFrame;
		internal double resumeTime;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Awake once, the first time the object is active; OnEnable each time it becomes active and enabled.
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake");
			}
			if (enabled && gameObject.activeInHierarchy)
				Engine.Call(this, "OnEnable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)Engine.Invoke(this, m, new object[0]));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Engine.coroutines)
				if (co.owner == this)
					co.done = true;
		}
	}

	public class Transform : Component
	{
		Vector3 position_;
		/// <summary>
		/// Turning a parent here leaves its children's rotation and position alone, while Unity
		/// carries them round with it.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parent_;
			set
			{
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
			}
		}

		// World position; moving a parent moves its children by the same offset.
		public Vector3 position
		{
			get => position_;
			set
			{
				Vector3 offset = value - position_;
				position_ = value;
				foreach (Transform child in children)
					child.position += offset;
			}
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}
