// Stand-in for the Unity engine's object model (a whole engine is not rebuilt): objects, game objects,
// components and scripts, with only the members the game's scripts call, doing what Unity does with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a Prefab can be copied here, and the copy is built anew from its lines; Unity's
			// Instantiate clones any object with its current state, while other objects throw
			// InvalidCastException in this stub.
			return ((Prefab)original).Build();
		}

		/// <summary>
		/// Destruction is immediate in this stub, with OnDisable called at once and the object
		/// equal to null straight away; Unity defers the destroy to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.Dispose();
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.transform.parent = null;
			GameObject.world.Remove(go);
			go.destroyed = true;
			foreach (Component c in go.components) c.Dispose();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.world)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Calls a method by name, private ones too, as Unity's messages do; false when there is none.
		internal static bool Call(object target, string method, params object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					int count = m.GetParameters().Length;
					if (m.Name != method || count > args.Length) continue;
					try { m.Invoke(target, count == 0 ? null : args); }
					catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
					return true;
				}
			return false;
		}
	}

	// A layout loaded by Resources.Load: one object a line, its name then the component types it carries,
	// one tab of indent per level below its parent.
	class Prefab : Object
	{
		internal string[] lines;

		internal GameObject Build()
		{
			List<GameObject> parents = new List<GameObject>();
			foreach (string line in lines)
			{
				string[] words = line.Trim().Split(' ');
				int depth = line.Length - line.TrimStart('\t').Length;
				GameObject go = new GameObject(words[0]);
				if (depth > 0) go.transform.parent = parents[depth - 1].transform;
				parents.RemoveRange(depth, parents.Count - depth);
				parents.Add(go);
				for (int i = 1; i < words.Length; i++) go.AddComponent(Type.GetType(words[i], true));
			}
			return parents[0];
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> world = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			world.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		// Awake then OnEnable run as the component is added.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Call(c, "Awake");
			Call(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (!c.destroyed) received |= value == null ? Call(c, method) : Call(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			SendMessage(method, value, options);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method, value, options);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }

		internal void Dispose()
		{
			destroyed = true;
			Call(this, "OnDisable");
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class MonoBehaviour : Component
	{
		// A pending Invoke, InvokeRepeating or coroutine.
		internal class Timed
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
			public IEnumerator routine;
		}
		internal static List<Timed> timed = new List<Timed>();
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string method, float delay) { InvokeRepeating(method, delay, 0); }

		public void InvokeRepeating(string method, float delay, float rate)
		{
			timed.Add(new Timed { owner = this, method = method, due = Time.time + delay, rate = rate });
		}

		public void CancelInvoke(string method) { timed.RemoveAll(t => t.owner == this && t.method == method); }

		// Runs to the first yield now, then one step a frame.
		public void StartCoroutine(IEnumerator routine)
		{
			// Whatever the routine yields is ignored, so each yield waits exactly one frame; Unity
			// honours yield instructions such as WaitForSeconds.
			if (routine.MoveNext()) timed.Add(new Timed { owner = this, routine = routine });
		}

		// One frame: Start before a script's first Update, then Update, then what is due, then a scene load.
		internal static void Frame()
		{
			Time.frameCount++;
			// Time.time is computed from the frame count, not measured, so it moves by
			// Time.deltaTime each frame whatever real time passes; in Unity it follows real
			// elapsed time.
			Time.time = Time.frameCount * Time.deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.world)
				foreach (Component c in go.components)
					if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour m in scripts)
				if (!m.destroyed && !m.started) { m.started = true; Call(m, "Start"); }
			foreach (MonoBehaviour m in scripts)
				if (!m.destroyed) Call(m, "Update");
			foreach (Timed t in timed.ToArray())
			{
				if (t.owner.destroyed || !timed.Contains(t)) timed.Remove(t);
				else if (t.routine != null) { if (!t.routine.MoveNext()) timed.Remove(t); }
				else if (t.due <= Time.time + 0.0001f)
				{
					if (t.rate > 0) t.due += t.rate; else timed.Remove(t);
					Call(t.owner, t.method);
				}
			}
			Input.pressed = null;
			if (Application.pending != null) Application.Load();
		}
	}
}
