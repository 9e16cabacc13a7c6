// Stand-in of the Unity engine (namespace UnityEngine), not the engine itself: the object model that
// the game's scripts use, written from what they call. The host drives it through Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A copy of a GameObject with copies of its components and children, at the same place.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject is accepted: a component passed in fails this cast, unlike Unity,
			// which clones the component's whole object and returns the copied component.
			GameObject source = (GameObject)original;
			GameObject copy = source.Copy(source.name + "(Clone)");
			copy.transform.localPosition = source.transform.position;
			return copy;
		}

		/// <summary>Removed at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform root = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
			while (root.parent != null)
				root = root.parent;
			root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Deactivating stops the coroutines of the object and its children.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (!value)
				Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			// Awake is sent even when the object is inactive, unlike Unity, which holds Awake
			// until the object is first active; this method also sends no OnEnable, which Unity
			// sends to an active object.
			if (behaviour != null)
				Engine.Send(behaviour, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>Calls the named method, private too, on each behaviour of the object; no receiver is fine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Unity's default options log an error when no behaviour on the object has the method;
			// this stub expects no such error.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(behaviour, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Copy(string copyName)
		{
			GameObject copy = new GameObject(copyName);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components)
				copy.components.Add(component.Copy(copy));
			foreach (Transform child in transform.children.ToArray())
			{
				GameObject childCopy = child.gameObject.Copy(child.name);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(behaviour, "Awake", null);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>The components of that type on this object and its descendants, active objects only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform node, List<T> found) where T : Component
		{
			if (!node.gameObject.activeInHierarchy)
				return;
			found.AddRange(node.gameObject.components.OfType<T>());
			foreach (Transform child in node.children)
				Collect(child, found);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null)
				behaviour.started = false;
			return copy;
		}
	}

	/// <summary>Position is the parent's position plus localPosition; parents' rotation and scale are ignored.</summary>
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it sends no OnEnable or OnDisable, which Unity's enabled property
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName, null);
		}
	}
}
