// Stand-in for Unity's UnityEngine.Object, GameObject and the component base classes.
// Unity is not on this machine; this keeps only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public static implicit operator bool(Object a_obj)
		{
			return !(a_obj is null) && !a_obj.m_destroyed;
		}

		public static bool operator ==(Object a_left, Object a_right)
		{
			bool l_leftNull = !a_left;
			bool l_rightNull = !a_right;
			if(l_leftNull || l_rightNull)
			{
				return l_leftNull && l_rightNull;
			}
			return ReferenceEquals(a_left, a_right);
		}

		public static bool operator !=(Object a_left, Object a_right)
		{
			return !(a_left == a_right);
		}

		/// <summary>
		/// Takes effect at the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy(Object a_obj)
		{
			Engine.Destroy(a_obj);
		}

		public static void DontDestroyOnLoad(Object a_obj)
		{
			GameObject l_obj = a_obj is Component ? ((Component)a_obj).gameObject : (GameObject)a_obj;
			l_obj.m_kept = true;
		}

		/// <summary>
		/// Copies the hierarchy: new components carry the public and [SerializeField] fields, references
		/// into the copied hierarchy point at the copy, then the copy gets Awake.
		/// </summary>
		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			GameObject l_source = a_original is Component ? ((Component)a_original).gameObject : (GameObject)a_original;
			Dictionary<Object, Object> l_map = new Dictionary<Object, Object>();
			GameObject l_copy = CopyObject(l_source, null, l_map);
			foreach(KeyValuePair<Object, Object> l_pair in l_map)
			{
				if(l_pair.Key is Component && !(l_pair.Key is Transform))
				{
					CopyFields(l_pair.Key, l_pair.Value, l_map);
				}
			}
			l_copy.name = l_source.name + "(Clone)";
			l_copy.transform.position = a_position;
			l_copy.transform.rotation = a_rotation;
			Engine.Awaken(l_copy);
			return l_map[a_original];
		}

		static GameObject CopyObject(GameObject a_source, Transform a_parent, Dictionary<Object, Object> a_map)
		{
			GameObject l_copy = new GameObject(a_source.name);
			l_copy.tag = a_source.tag;
			l_copy.layer = a_source.layer;
			l_copy.transform.m_parent = a_parent;
			if(a_parent != null)
			{
				a_parent.m_children.Add(l_copy.transform);
			}
			l_copy.transform.m_localPosition = a_source.transform.m_localPosition;
			l_copy.transform.m_localRotation = a_source.transform.m_localRotation;
			l_copy.transform.localScale = a_source.transform.localScale;
			a_map[a_source] = l_copy;
			foreach(Component l_component in a_source.m_components)
			{
				a_map[l_component] = l_component is Transform ? l_copy.transform : l_copy.Attach(l_component.GetType());
			}
			foreach(Transform l_child in a_source.transform.m_children)
			{
				CopyObject(l_child.gameObject, l_copy.transform, a_map);
			}
			return l_copy;
		}

		static void CopyFields(Object a_source, Object a_copy, Dictionary<Object, Object> a_map)
		{
			for(Type l_type = a_source.GetType(); l_type != typeof(Component); l_type = l_type.BaseType)
			{
				foreach(FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool l_serialized = l_field.IsPublic || l_field.IsDefined(typeof(SerializeField), false);
					if(l_serialized && !l_field.IsInitOnly && !typeof(Delegate).IsAssignableFrom(l_field.FieldType))
					{
						// Only arrays get a fresh copy here. A List or other reference field is
						// shared by the original and the copy in this stub, while Unity serializes
						// such fields, so each gets its own. A test that changes a list on a clone
						// will see that change on the original here.
						l_field.SetValue(a_copy, Remap(l_field.GetValue(a_source), a_map));
					}
				}
			}
		}

		static object Remap(object a_value, Dictionary<Object, Object> a_map)
		{
			Object l_copy;
			if(a_value is Object && a_map.TryGetValue((Object)a_value, out l_copy))
			{
				return l_copy;
			}
			if(a_value is Array)
			{
				Array l_array = (Array)((Array)a_value).Clone();
				for(int i = 0; i < l_array.Length; i++)
				{
					l_array.SetValue(Remap(l_array.GetValue(i), a_map), i);
				}
				return l_array;
			}
			return a_value;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_kept;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string a_name)
		{
			name = a_name;
			transform = (Transform)Attach(typeof(Transform));
			Engine.Register(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type a_type)
		{
			foreach(Component l_component in m_components)
			{
				if(a_type.IsInstanceOfType(l_component) && !l_component.m_destroyed)
				{
					return l_component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_components.FindAll(a_component => a_component is T && !a_component.m_destroyed).ConvertAll(a_component => (T)a_component).ToArray();
		}

		/// <summary>
		/// Adds a component; outside a scene build it gets Awake at once, as in Unity.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			T l_component = (T)Attach(typeof(T));
			Engine.AwakeAdded(l_component);
			return l_component;
		}

		internal Component Attach(Type a_type)
		{
			Component l_component = (Component)Activator.CreateInstance(a_type, true);
			l_component.m_gameObject = this;
			m_components.Add(l_component);
			return l_component;
		}

		public static GameObject FindWithTag(string a_tag)
		{
			return Engine.FindWithTag(a_tag);
		}

		/// <summary>
		/// Calls the named method, private ones included, on every script of this object.
		/// </summary>
		public void SendMessage(string a_methodName, object a_value = null)
		{
			foreach(Component l_component in m_components.ToArray())
			{
				if(l_component is MonoBehaviour && !l_component.m_destroyed)
				{
					Engine.Invoke(l_component, a_methodName, a_value);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public ParticleSystem particleSystem { get { return m_gameObject.particleSystem; } }

		public T GetComponent<T>() where T : Component
		{
			return m_gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type a_type)
		{
			return m_gameObject.GetComponent(a_type);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public static void print(object a_message)
		{
			Console.WriteLine(a_message);
		}

		/// <summary>
		/// Runs to the first yield now, then a step each frame.
		/// </summary>
		public void StartCoroutine(IEnumerator a_routine)
		{
			Engine.StartCoroutine(this, a_routine);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
