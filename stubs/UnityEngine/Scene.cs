// Stand-in for the Unity engine (UnityEngine.dll): objects, components, transforms and
// MonoBehaviour, with the player loop that Unity owns. Only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag { get; set; }
		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (null == transform.parent || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			if (null != transform && activeInHierarchy) PlayerLoop.Awaken(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Activating wakes what has not woken yet; deactivating stops the coroutines below.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			active = value;
			if (activeInHierarchy && !wasActive) PlayerLoop.Awaken(this);
			else if (wasActive && !activeInHierarchy) PlayerLoop.Halt(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		/// <summary>
		/// World position here is the parent's position plus localPosition, ignoring scale and
		/// rotation, unlike Unity, which applies the parent's rotation and scale.
		/// </summary>
		public Vector3 position => null == parent ? localPosition : parent.position + localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			// Setting the parent keeps localPosition here, so the world position moves with the
			// new parent, unlike Unity, whose parent property keeps the world position.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal readonly List<PlayerLoop.Routine> routines = new List<PlayerLoop.Routine>();

		/// <summary>
		/// Runs at once up to the first yield. Unity starts none on an inactive object.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// An inactive object silently gets no coroutine and nothing is returned, whereas Unity
			// logs an error and StartCoroutine returns a Coroutine.
			if (!gameObject.activeInHierarchy) return;
			PlayerLoop.Routine running = new PlayerLoop.Routine { body = routine };
			routines.Add(running);
			PlayerLoop.Step(this, running);
		}

		public void StopAllCoroutines()
		{
			foreach (PlayerLoop.Routine running in routines) running.stopped = true;
			routines.Clear();
		}
	}

	/// <summary>
	/// The player loop: each frame Start (once), Update, coroutines, then LateUpdate of every
	/// active component; Awake when a component's object is first active.
	/// </summary>
	public static class PlayerLoop
	{
		internal class Routine
		{
			public IEnumerator body;
			public double resumeAt;
			public int frame;
			public bool stopped;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double now;
		static int frame;

		/// <summary>
		/// A fresh scene: no objects, time at zero, nothing signed in, pressed or paid.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			now = 0;
			frame = 0;
			Input.pressed = null;
			Social.Reset();
			InAppStore.Paid = false;
		}

		public static void RunFrame(float deltaTime)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy && !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy)) Call(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				foreach (Routine running in behaviour.routines.ToArray())
				{
					if (!running.stopped && running.frame < frame && running.resumeAt <= now + 1e-4) Step(behaviour, running);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy)) Call(behaviour, "LateUpdate");
			Input.pressed = null;
		}

		internal static void Step(MonoBehaviour behaviour, Routine running)
		{
			if (!running.body.MoveNext())
			{
				behaviour.routines.Remove(running);
				return;
			}
			running.frame = frame;
			running.resumeAt = now + ((running.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static void Awaken(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf) Awaken(child.gameObject);
			}
		}

		internal static void Halt(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>()) behaviour.StopAllCoroutines();
			foreach (Transform child in gameObject.transform.children) Halt(child.gameObject);
		}

		static void Call(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; null == method && typeof(MonoBehaviour) != t; t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				}
				methods[(type, message)] = method;
			}
			// An exception from Awake, Start, Update or LateUpdate leaves RunFrame here, unlike
			// Unity, which logs it and goes on with the other scripts.
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
