// Stand-in for the Unity 4 engine (not rebuilt): the object model of objects, components and
// behaviours, with the lifecycle that Engine runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// No equality operator is defined here, so a destroyed object still compares unequal to null,
	/// unlike Unity, where == null is true once an object has been destroyed.
	/// </summary>
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) {
				Debug.LogError("Destroy: the object is null");
				return;
			}
			Engine.destroyQueue.Add(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and a component throws InvalidCastException,
			// unlike Unity, which copies the component's object and returns the copied component.
			GameObject go = (GameObject)original;
			return Engine.Clone(go, go.transform.localPosition, go.transform.localRotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class ScriptableObject : Object { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, keep, active = true;
		public Transform transform { get; private set; }

		internal GameObject(string name, Transform parent, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform();
			transform.gameObject = this;
			if (parent != null) {
				transform.SetParent(parent);
			}
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			active = value;
			Engine.Sync(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Sync(this);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			return type == typeof(Transform) ? transform : components.FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Calls the method of that name, whatever its visibility, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.Send(b, methodName, value);
			}
		}

		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		public Light light { get { return gameObject.light; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		/// <summary>
		/// What the player's look shows of this component, or null for nothing.
		/// </summary>
		internal virtual string State() { return null; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		/// <summary>
		/// Runs at once to the first yield; Engine resumes it after Update.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { body = routine };
			routines.Add(r);
			Engine.Advance(this, r);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			// Local position, rotation and scale stay as they are, so the object's world position
			// follows the new parent, unlike Unity, where setting parent keeps the world position.
			set {
				SetParent(value);
				Engine.Sync(gameObject);
			}
		}
		internal void SetParent(Transform value)
		{
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			} else {
				Engine.roots.Remove(gameObject);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			} else if (!gameObject.asset) {
				Engine.roots.Add(gameObject);
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) {
					break;
				}
			}
			return t;
		}
		/// <summary>
		/// Positions add up along the parents; rotation and scale of the parents are left out.
		/// </summary>
		public Vector3 position { get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
	}
}
