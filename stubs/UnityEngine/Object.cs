// Stand-in for the Unity engine: objects, their components and transforms, and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = ReferenceEquals(a, null) || a.destroyed;
			bool bGone = ReferenceEquals(b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			// Casting to GameObject means destroying a component throws here, while Unity removes
			// just that component. The object goes on Engine.doomed with a due time of Time.time
			// plus t.
			Engine.doomed.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
		}

		/// <summary>
		/// Copies the prefab object with its components and their field values, and wakes the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Only the original's own components are copied. Its children are not, unlike Unity,
			// which clones the whole hierarchy under the original.
			foreach (Component part in source.components)
			{
				if (part is Transform)
				{
					continue;
				}
				Component added = copy.AddComponent(part.GetType());
				for (Type type = part.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(added, field.GetValue(part));
					}
				}
			}
			Engine.Print("made " + copy.name);
			Engine.Awake();
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.FindAll(o => type.IsInstanceOfType(o)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.Print((value ? "shown " : "hidden ") + (transform.parent == null ? name : transform.parent.gameObject.name + "/" + name));
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(part => part is T);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(part => part is T).ConvertAll(part => (T)part).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component part = (Component)Activator.CreateInstance(type);
			part.owner = this;
			components.Add(part);
			return part;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.active);
		}

		/// <summary>
		/// The first live object with the tag, in the order the objects were made.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.active);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		public AudioSource audio
		{
			get { return owner.audio; }
		}

		public GUITexture guiTexture
		{
			get { return owner.guiTexture; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now, and on from there in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, null, routine);
		}

		public void StartCoroutine(string methodName, object value)
		{
			Engine.Run(this, methodName, (IEnumerator)Engine.Send(this, methodName, value));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform = value;
				// Setting null throws here, where Unity detaches the transform. The old parent
				// also keeps this child in its list, where Unity removes it.
				value.children.Add(this);
			}
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 position
		{
			// Only offsets are summed here: the parent's rotation and scale are ignored, unlike
			// Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
