// Stand-in for Unity's engine API (UnityEngine): objects, components, transforms and the scene.
// Not Unity: a plain replacement so the game's scripts build and run without the engine. The host
// (the example or a test) builds the scene and drives it by sending messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		// Every new GameObject joins the scene, in creation order.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		// Calls the named method, public or private, on each MonoBehaviour of an active object.
		public void SendMessage(string methodName, object value = null)
		{
			if (!active) return;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
				if (m != null)
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		public static GameObject Find(string name) { return scene.Find(g => g.active && g.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(g => g.active && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class MonoBehaviour : Component { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	// Position, rotation and scale are the object's own: parents don't compose.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 up { get { return localRotation * new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return localRotation * new Vector3(0, 0, 1); } }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public Vector3 TransformPoint(Vector3 p) { return position + localRotation * Vector3.Scale(localScale, p); }
	}

	// Stand-in only: puts the engine's static state back as a new scene has it.
	public static class Engine
	{
		public static void Reset()
		{
			GameObject.scene.Clear();
			PlayerPrefs.DeleteAll();
			Input.mousePosition = new Vector3();
			Input.mouseButtonDown = Input.mouseButtonUp = -1;
			Input.keyDown = KeyCode.None;
			Time.time = Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			GUI.enabled = true;
			GUI.skin = null;
			GUI.drawn.Clear();
			Application.loadedLevel = -1;
			Application.openedURL = null;
		}
	}
}
