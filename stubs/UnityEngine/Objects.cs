// Stand-in for the Unity engine: scene objects, components, the transform tree and the messages sent to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool Alive { get { return true; } }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.Alive;
			bool bNull = (object)b == null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast means a component cannot be instantiated here, unlike Unity, which copies
			// its object and returns the copied component.
			GameObject copy = GameObject.Clone((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour behaviour in copy.GetComponentsInChildren<MonoBehaviour>())
			{
				behaviour.Wake();
			}
			return copy;
		}

		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0)
		{
			GameObject go = obj as GameObject;
			// Only GameObjects are queued; a component passed here stays in place, unlike Unity,
			// which removes it from its object.
			if (go != null)
			{
				Host.destroys.Add(new KeyValuePair<GameObject, float>(go, Time.time + t));
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.objects)
			{
				if (!go.Running)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		internal bool kept;
		internal bool destroyed;

		// A new object joins the scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		internal override bool Alive { get { return !destroyed; } }

		internal bool ActiveInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); } }

		// In the scene, not a prefab, not destroyed and active: found and updated.
		internal bool Running { get { return !destroyed && !transform.Root.gameObject.prefab && ActiveInHierarchy; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			// Only the flag changes here: scripts get no OnDisable or OnEnable, unlike Unity,
			// which sends them when an object is deactivated or activated.
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !transform.Root.gameObject.prefab)
			{
				behaviour.Wake();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		// Active objects only, this one included.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if (!go.active)
			{
				return;
			}
			foreach (Component c in go.components)
			{
				if (c is T)
				{
					found.Add((T)c);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				Collect(child.gameObject, found);
			}
		}

		// Calls the method on every script of this object, as the engine does for clicks, triggers and hits; an object that is not running gets nothing.
		public void SendMessage(string methodName, object value = null)
		{
			if (!Running)
			{
				return;
			}
			// A message that no script has passes silently here, whereas Unity's SendMessage by
			// default logs an error when it finds no receiver.
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.Call(methodName, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			// Only a whole name matches here; Unity also takes a path with slashes to reach a
			// child.
			return Host.objects.Find(go => go.Running && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(go => go.Running && go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(go => go.Running && go.tag == tag).ToArray();
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					copy.components.Add(c.Copy(copy));
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		internal override bool Alive { get { return gameObject.Alive; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		// A copy for a new object, its fields copied and its lists its own.
		internal virtual Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.GetValue(this) is IList && field.FieldType.IsGenericType)
				{
					field.SetValue(copy, Activator.CreateInstance(field.FieldType, field.GetValue(this)));
				}
			}
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Wake()
		{
			Call("Awake");
			Call("OnEnable");
		}

		internal override Component Copy(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.started = false;
			return copy;
		}

		// Calls a script's message by name, private or not, as Unity does.
		internal void Call(string message, object value = null)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// The parent's scale is not applied to its children here.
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

		// Keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if ((object)parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if ((object)value != null)
			{
				value.children.Add(this);
			}
		}

		internal Transform Root { get { return (object)parentTransform == null ? this : parentTransform.Root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, new Vector3(0, 1, 0));
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
	}
}
