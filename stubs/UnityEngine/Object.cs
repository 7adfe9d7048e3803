// Stand-in for Unity 4's engine (UnityEngine): objects, components, the scene graph and the
// script base classes, written from what the game's scripts call. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				SceneManager.destroyQueue.Add(obj);
			}
		}

		/// <summary>
		/// Copies a GameObject with its children and components into the loaded scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Casts to GameObject, so passing a component throws here. Unity instead clones the
			// component's GameObject and returns the copied component, and names the clone with
			// (Clone) appended, which this copy does not.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			SceneManager.roots.Add(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed;

		/// <summary>
		/// A new GameObject stands in the loaded scene until it gets a parent or is made a prefab.
		/// </summary>
		public GameObject(string name) : this(name, true)
		{
		}

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
			{
				SceneManager.roots.Add(this);
			}
		}

		/// <summary>
		/// Runs no Awake or OnEnable here, unlike Unity, which calls them inside AddComponent when
		/// the GameObject is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Returns null for a tag that is not defined, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return SceneManager.Objects().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (Component component in components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Transform child in transform.children)
			{
				child.gameObject.MarkDestroyed();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.components.OfType<T>().ToArray();
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Active objects only: this one first, then its children depth first in their order.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			CollectInChildren(transform, found);
			return found.ToArray();
		}

		static void CollectInChildren<T>(Transform t, List<T> found)
		{
			if (t.gameObject.activeInHierarchy)
			{
				found.AddRange(t.GetComponents<T>());
				foreach (Transform child in t.children)
				{
					CollectInChildren(child, found);
				}
			}
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			// A shallow copy, so references to objects in the copied hierarchy still point at the
			// originals. Unity's Instantiate instead remaps them to the new copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the method by name (private ones too) after that many seconds of game time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			SceneManager.invokes.Add(new SceneManager.Invocation { owner = this, method = methodName, due = Time.now + time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			SceneManager.StartRoutine(this, routine);
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting it keeps the local position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Unity keeps world position and rotation when parent is set. Here a child placed at
			// the origin ends up at its new parent's position.
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				else
				{
					SceneManager.roots.Remove(gameObject);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Turns forward to the point and keeps up up.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)pitch * Mathf.Rad2Deg, (float)yaw * Mathf.Rad2Deg, 0);
		}

		internal override Component CopyTo(GameObject owner)
		{
			Transform copy = (Transform)base.CopyTo(owner);
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Ignored here, while Unity adds the required component along with the script.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
