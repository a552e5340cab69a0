// A plain stand-in for the Unity engine: the members the scripts call, and Player, its player loop.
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
		/// Marks the object at once, so it equals null straight away; Unity destroys it at the end
		/// of the frame.
		/// </summary>
		public static void Destroy(Object obj) => obj.destroyed = true;
		/// <summary>
		/// Makes an empty object with only a Transform and no copied components or tag; Unity
		/// clones the original with all its components.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			return clone;
		}
		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => a?.destroyed != false ? b?.destroyed != false : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new();
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}
		public GameObject gameObject => this;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value)
		{
			if (activeInHierarchy)
				foreach (Component component in components.ToArray())
					Player.Call(component, methodName, value);
		}
		public static GameObject Find(string name) => Player.scene.Find(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Player.scene.Find(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// Positions add up along parents; turns are about z only.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation;
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Quaternion rotation => localRotation;
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => localRotation.angle += zAngle;
		public Transform FindChild(string name) => Children().FirstOrDefault(o => o.name == name)?.transform;
		public Transform GetChild(int index) => Children().ElementAt(index).transform;
		IEnumerable<GameObject> Children() => Player.scene.Where(o => o.transform.parent == this);
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(string methodName, object value)
		{
			var routine = new Player.Routine { owner = this, name = methodName, body = (IEnumerator)Player.Call(this, methodName, value) };
			Player.routines.Add(routine);
			Player.Step(routine);
		}
		public void StopCoroutine(string methodName) => Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);
	}

	public class Collider2D : Behaviour { }
	public class PolygonCollider2D : Collider2D { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new() { a = 1f };
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour { public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name); }

	public class Camera : Behaviour
	{
		public static Camera main;
		/// <summary>
		/// Returns the point unchanged; Unity converts screen pixels to world space through the
		/// camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
		public static Vector3 one => new(1f, 1f, 1f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float f = maxDistanceDelta / (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return f >= 1f ? target : current + new Vector3(d.x * f, d.y * f, d.z * f);
		}
	}

	public struct Quaternion
	{
		internal float angle;
		public float z => (float)Math.Sin(angle * Math.PI / 360);
	}

	public struct Color { public float a; }

	public enum Space { World, Self }

	public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

	public static class Time { public static float deltaTime; }

	public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f); }

	public static class Input { public static Vector3 mousePosition; }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application { public static void OpenURL(string url) => Console.WriteLine("open " + url); }

	public static class Player
	{
		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float time; }

		// Colliders whose centres are closer than this touch.
		const float Reach = 0.5f;
		public static List<GameObject> scene = new();
		internal static List<Routine> routines = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();
		static float time;

		public static void Clear()
		{
			scene.Clear();
			routines.Clear();
			touching.Clear();
		}

		public static void Drag(GameObject target, Vector3 point)
		{
			Input.mousePosition = point;
			target.SendMessage("OnMouseDrag", null);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start", null);
			}
			Send("Update");
			var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> contacts = new();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
					if (d.x * d.x + d.y * d.y < Reach * Reach)
						contacts.Add((colliders[i], colliders[j]));
				}
			// Every pair of enabled colliders within reach gets trigger messages, with no
			// Rigidbody2D needed and no OnTriggerExit2D when they part; Unity needs a Rigidbody2D
			// and sends exit messages.
			foreach (var (a, b) in contacts)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
			touching = contacts;
			foreach (Routine routine in routines.ToArray())
				if (routine.time <= time && routines.Contains(routine) && routine.owner.gameObject.activeInHierarchy)
					Step(routine);
			Send("LateUpdate");
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour script in Live<MonoBehaviour>())
				Call(script, message, null);
		}

		internal static void Step(Routine routine)
		{
			if (routine.body.MoveNext())
				routine.time = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
			else
				routines.Remove(routine);
		}

		// Found by name, private ones too, as Unity does.
		internal static object Call(Component target, string method, object value)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A name no component has is skipped silently, also for SendMessage; Unity's
			// SendMessage logs an error by default when nothing receives it.
			return info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
		}

		static List<T> Live<T>() => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
	}
}
