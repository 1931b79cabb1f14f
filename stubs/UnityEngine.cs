// A stand-in for the Unity engine, not the engine: what the game's scripts call, and what the host needs to
// drive it. Left out: rendering, sound, real physics (bodies move by their velocity, colliders are circles
// that only trigger), scene files, the editor and every device but the keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { A, D, S, W }

	public struct Vector2(float x, float y)
	{
		public float x = x, y = y;
		public static Vector2 zero => default;
		public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3(float x, float y, float z = 0)
	{
		public float x = x, y = y, z = z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target + current * -1;
			float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	// Only a turn about z, in degrees: all that a 2D game needs.
	public struct Quaternion
	{
		public float angle;
		public static Quaternion identity => default;
	}

	public class Object
	{
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = original.Copy(null, copies);
			copy.name += "(Clone)";
			// A field that points into the copied tree points at the copy.
			foreach (var behaviour in copies.Values.OfType<MonoBehaviour>())
				foreach (var field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(behaviour) is Object value && copies.TryGetValue(value, out var mapped))
						field.SetValue(behaviour, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag is
		/// set that the project does not define.
		/// </summary>
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new();

		// The new object joins the scene, unless it is a prefab or the child of one.
		public GameObject(string name, Transform parent = null, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent;
			parent?.children.Add(transform);
			if (!prefab && (parent == null || Engine.objects.Contains(parent.gameObject)))
				Engine.objects.Add(this);
		}

		/// <summary>
		/// Only this object's flag changes in this stub, and Frame checks each object's own
		/// activeSelf alone; Unity's SetActive also deactivates the children and calls OnEnable or
		/// OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Inactive objects can be returned in this stub, unlike Unity's version, which finds only
		/// active ones.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(name, parent) { tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (var component in components.Skip(1))
			{
				var clone = (Component)component.MemberwiseCopy();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal object MemberwiseCopy() => MemberwiseClone();
	}

	public class Transform : Component
	{
		public Transform parent;
		internal readonly List<Transform> children = new();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			// Parent rotation is ignored in this stub: a child's position is the parent's plus its
			// offset, whereas Unity turns the offset by the parent's rotation.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value + parent.position * -1;
		}

		float turn => rotation.angle * MathF.PI / 180;
		public Vector3 right => new Vector3(MathF.Cos(turn), MathF.Sin(turn));
		public Vector3 up => new Vector3(-MathF.Sin(turn), MathF.Cos(turn));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName) =>
			Engine.Resume(new Engine.Routine { owner = this, body = (IEnumerator)Engine.Call(this, methodName) });

		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AudioSource : Behaviour { }

	public class WaitForSeconds(float seconds)
	{
		public readonly float seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Random
	{
		static System.Random generator = new();
		public static void InitState(int seed) => generator = new(seed);
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		public static int Range(int min, int max) => generator.Next(min, max);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		// No controller is attached, so no button is ever down.
		public static bool GetButton(string buttonName) => false;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quit;
		internal static int? next;
		public static void LoadLevel(int index) => next = index;
		public static void Quit() => quit = true;
	}

	// The host's side.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new();
		public static readonly Dictionary<int, Action> scenes = new();
		public static Vector2 view = new(9, 5);
		internal static readonly List<Routine> routines = new();
		internal static readonly HashSet<GameObject> doomed = new();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new();
		static readonly HashSet<GameObject> inView = new();

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; }

		public static void Load(int index)
		{
			objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); inView.Clear();
			Application.next = null;
			Application.loadedLevel = index;
			scenes[index]();
		}

		// Runs one frame of dt seconds; says whether it loaded a scene at its end.
		public static bool Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				// Start and Update are the only lifecycle calls in this stub; Unity also calls
				// Awake and OnEnable, which the stub never calls.
				Call(b, "Start");
			}
			foreach (var b in behaviours) Call(b, "Update");
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && r.due <= Time.time) Resume(r);
			foreach (var o in objects.Where(o => o.activeSelf))
				if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) o.transform.position += new Vector3(body.velocity.x, body.velocity.y) * dt;
			var colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			foreach (var a in colliders)
				foreach (var b in colliders)
					if (a == b || Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) touching.Remove((a, b));
					else if (touching.Add((a, b))) Send(a.gameObject, "OnTriggerEnter2D", b);
			foreach (var o in objects)
			{
				Vector3 p = o.transform.position;
				if (Math.Abs(p.x) <= view.x && Math.Abs(p.y) <= view.y) inView.Add(o);
				else if (inView.Remove(o)) Send(o, "OnBecameInvisible");
			}
			foreach (var o in doomed) Remove(o);
			doomed.Clear();
			if (Application.next is int index)
			{
				Load(index);
				return true;
			}
			return false;
		}

		static void Remove(GameObject o)
		{
			objects.Remove(o);
			routines.RemoveAll(r => r.owner.gameObject == o);
			foreach (var child in o.transform.children) Remove(child.gameObject);
		}

		// Runs a coroutine to its next yield.
		internal static void Resume(Routine r)
		{
			if (!routines.Contains(r)) routines.Add(r);
			if (!r.body.MoveNext()) routines.Remove(r);
			else r.due = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		// The engine finds a script's messages by name, private ones too.
		internal static object Call(MonoBehaviour b, string method, params object[] args) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

		static void Send(GameObject o, string method, params object[] args)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, method, args);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
