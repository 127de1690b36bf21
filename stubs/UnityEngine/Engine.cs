// Stand-in for the Unity engine (not the engine itself): the frame loop, messages, time, input,
// level loading and raycasts, as shared/engine-notes.md describes. The start program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: it runs frames, loads levels and prints.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		internal static double time;
		internal static float deltaTime;
		static int? pendingLevel;

		public static TextWriter Out = Console.Out;
		/// <summary>Builds level n into the emptied scene; set by the start program.</summary>
		public static Action<int> LevelBuilder;
		/// <summary>Runs once a frame after the Updates, before the coroutines (the tween library steps here).</summary>
		public static event Action Stepped;
		/// <summary>Runs when a level load empties the scene.</summary>
		public static event Action Unloaded;
		public static bool QuitRequested;

		/// <summary>Every object of the scene, inactive ones too, in creation order.</summary>
		public static IEnumerable<GameObject> Objects => objects;

		public static void Print(string line) => Out.WriteLine(line);

		/// <summary>Holds a key or button for the next frame.</summary>
		public static void Press(string key) => keys.Add(key);

		public static void Frame(float dt)
		{
			frame++;
			deltaTime = dt;
			time += dt;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && mb.started)
					Call(mb, "Update");
			Stepped?.Invoke();
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && !co.owner.destroyed && frame >= co.resumeFrame && time + 1e-6 >= co.resumeTime)
					Step(co);
			coroutines.RemoveAll(co => co.done);
			// OnGUI runs once a frame in this stub, whereas Unity may call it several times a
			// frame, once per GUI event.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && mb.started)
					Call(mb, "OnGUI");
			behaviours.RemoveAll(mb => mb.destroyed);
			keys.Clear();
			if (pendingLevel is int n)
			{
				pendingLevel = null;
				LoadLevel(n);
			}
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		/// <summary>Replaces every object with level n.</summary>
		public static void LoadLevel(int n)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed)
					go.DestroyAll();
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			Unloaded?.Invoke();
			Print("level " + n);
			LevelBuilder?.Invoke(n);
		}

		internal static void RequestLevel(int n) => pendingLevel = n;

		internal static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				PrintError(co.owner, co.routine.GetType().Name, e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.resumeFrame = frame + 1;
			co.resumeTime = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0 && Invoke(mb, m, new object[0]) is IEnumerator routine)
				mb.StartCoroutine(routine);
		}

		internal static object Invoke(Component target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				PrintError(target, m.Name, e.InnerException);
				return null;
			}
		}

		static void PrintError(Component target, string where, Exception e) =>
			Print("error in " + target.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
	}

	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.deltaTime;
	}

	public static class Input
	{
		/// <summary>
		/// A key counts only for the one frame after Press, since keys is cleared at each frame's
		/// end; Unity's GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey(string name) => Engine.keys.Contains(name);
		public static bool GetButtonDown(string buttonName) => Engine.keys.Contains(buttonName);
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.RequestLevel(index);

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString());
		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest enabled collider box (centre = position, size = localScale) that the ray enters.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			foreach (GameObject go in Engine.objects)
			{
				// The boxes here come from position and localScale alone and ignore rotation,
				// whereas a Unity BoxCollider turns with its transform and has its own size and
				// centre.
				if (!go.activeInHierarchy || !(go.GetComponent(typeof(Collider)) is Collider c) || !c.enabled)
					continue;
				float enter = Enter(origin, dir, go.transform.position, go.transform.localScale);
				if (enter >= 0 && enter <= best)
				{
					best = enter;
					hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + dir * enter };
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter(Vector3 o, Vector3 d, Vector3 centre, Vector3 size)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float half = Math.Abs(size[i]) / 2, lo = centre[i] - half - o[i], hi = centre[i] + half - o[i];
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (lo > 0 || hi < 0)
						return -1;
					continue;
				}
				float t1 = lo / d[i], t2 = hi / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}
}
