// Stand-in for the part of Unity that runs a scene: the host registers a builder for each scene,
// loads the first one and calls Step once a frame. Scene objects get Awake (all of a scene before
// any Start), Start before their first Update, then FixedUpdate at a fixed step, Update, coroutines
// and LateUpdate; destroyed objects go at the end of the frame, then a requested scene is loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> s_objects = new List<GameObject>();
		static List<GameObject> s_built;
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> s_routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static List<Object> s_destroyed = new List<Object>();
		static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static float s_fixedTime;
		internal static string s_pendingLoad;

		/// <summary>
		/// The live objects of the scene, those kept across loads included; templates are not here.
		/// </summary>
		public static List<GameObject> Objects
		{
			get { return s_objects.FindAll(a_obj => !a_obj.m_destroyed); }
		}

		public static void RegisterScene(string a_name, Action a_builder)
		{
			s_scenes[a_name] = a_builder;
		}

		/// <summary>
		/// Drops every object, as a new start of the program would.
		/// </summary>
		public static void Reset()
		{
			foreach(GameObject l_obj in s_objects.ToArray())
			{
				Remove(l_obj);
			}
			s_routines.Clear();
			s_destroyed.Clear();
			s_pendingLoad = null;
			s_fixedTime = 0.0f;
			Time.timeScale = 1.0f;
			Input.touches = new Touch[0];
			Input.touchSupported = true;
		}

		/// <summary>
		/// Destroys what is not kept, builds the scene, then wakes its objects.
		/// </summary>
		public static void LoadLevel(string a_name)
		{
			s_pendingLoad = null;
			foreach(GameObject l_obj in s_objects.ToArray())
			{
				Transform l_root = l_obj.transform;
				while(l_root.parent != null)
				{
					l_root = l_root.parent;
				}
				if(!l_root.gameObject.m_kept)
				{
					Remove(l_obj);
				}
			}
			Application.loadedLevelName = a_name;
			Console.WriteLine("Scene loaded: " + a_name);
			s_built = new List<GameObject>();
			s_scenes[a_name]();
			List<GameObject> l_built = s_built;
			s_built = null;
			foreach(GameObject l_obj in l_built)
			{
				AwakeObject(l_obj);
			}
			FlushDestroyed();
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab that scripts copy.
		/// </summary>
		public static GameObject Template(GameObject a_obj)
		{
			s_objects.Remove(a_obj);
			s_built.Remove(a_obj);
			foreach(Transform l_child in a_obj.transform.m_children)
			{
				Template(l_child.gameObject);
			}
			return a_obj;
		}

		public static void Step(float a_seconds)
		{
			Time.deltaTime = a_seconds * Time.timeScale;
			foreach(MonoBehaviour l_script in Scripts())
			{
				if(l_script.m_awoken && !l_script.m_started && l_script.enabled)
				{
					l_script.m_started = true;
					Invoke(l_script, "Start", null);
				}
			}
			s_fixedTime += Time.deltaTime;
			while(s_fixedTime >= Time.fixedDeltaTime)
			{
				s_fixedTime -= Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				foreach(GameObject l_obj in Objects)
				{
					if(l_obj.rigidbody != null)
					{
						l_obj.transform.position = l_obj.transform.position + l_obj.rigidbody.velocity * Time.fixedDeltaTime;
					}
				}
			}
			Broadcast("Update");
			foreach(KeyValuePair<MonoBehaviour, IEnumerator> l_routine in s_routines.ToArray())
			{
				if(!l_routine.Key || !l_routine.Value.MoveNext())
				{
					s_routines.Remove(l_routine);
				}
			}
			Broadcast("LateUpdate");
			FlushDestroyed();
			if(s_pendingLoad != null)
			{
				LoadLevel(s_pendingLoad);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> l_scripts = new List<MonoBehaviour>();
			foreach(GameObject l_obj in Objects)
			{
				foreach(Component l_component in l_obj.m_components)
				{
					if(l_component is MonoBehaviour && !l_component.m_destroyed)
					{
						l_scripts.Add((MonoBehaviour)l_component);
					}
				}
			}
			return l_scripts;
		}

		static void Broadcast(string a_method)
		{
			foreach(MonoBehaviour l_script in Scripts())
			{
				if(l_script.m_started && l_script.enabled && !l_script.m_destroyed)
				{
					Invoke(l_script, a_method, null);
				}
			}
		}

		internal static void Register(GameObject a_obj)
		{
			s_objects.Add(a_obj);
			if(s_built != null)
			{
				s_built.Add(a_obj);
			}
		}

		internal static void AwakeAdded(Component a_component)
		{
			if(s_built == null && a_component is MonoBehaviour && s_objects.Contains(a_component.gameObject))
			{
				Awake((MonoBehaviour)a_component);
			}
		}

		internal static void Awaken(GameObject a_root)
		{
			AwakeObject(a_root);
			foreach(Transform l_child in a_root.transform.m_children.ToArray())
			{
				Awaken(l_child.gameObject);
			}
		}

		static void AwakeObject(GameObject a_obj)
		{
			foreach(Component l_component in a_obj.m_components.ToArray())
			{
				if(l_component is MonoBehaviour && !a_obj.m_destroyed)
				{
					Awake((MonoBehaviour)l_component);
				}
			}
		}

		static void Awake(MonoBehaviour a_script)
		{
			if(!a_script.m_awoken)
			{
				a_script.m_awoken = true;
				Invoke(a_script, "Awake", null);
			}
		}

		internal static void Destroy(Object a_obj)
		{
			s_destroyed.Add(a_obj);
		}

		static void FlushDestroyed()
		{
			while(s_destroyed.Count > 0)
			{
				Object l_obj = s_destroyed[0];
				s_destroyed.RemoveAt(0);
				if(l_obj is GameObject)
				{
					Remove((GameObject)l_obj);
				}
				else if(l_obj is Component)
				{
					l_obj.m_destroyed = true;
					((Component)l_obj).gameObject.m_components.Remove((Component)l_obj);
				}
			}
		}

		static void Remove(GameObject a_obj)
		{
			a_obj.m_destroyed = true;
			foreach(Component l_component in a_obj.m_components)
			{
				l_component.m_destroyed = true;
			}
			s_objects.Remove(a_obj);
			if(a_obj.transform.m_parent != null)
			{
				a_obj.transform.m_parent.m_children.Remove(a_obj.transform);
			}
			foreach(Transform l_child in a_obj.transform.m_children.ToArray())
			{
				Remove(l_child.gameObject);
			}
		}

		internal static GameObject FindWithTag(string a_tag)
		{
			return s_objects.Find(a_obj => !a_obj.m_destroyed && a_obj.tag == a_tag);
		}

		internal static void StartCoroutine(MonoBehaviour a_owner, IEnumerator a_routine)
		{
			if(a_routine.MoveNext())
			{
				s_routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(a_owner, a_routine));
			}
		}

		/// <summary>
		/// Calls a method by name, private or inherited, with no argument or with a_value.
		/// </summary>
		internal static void Invoke(Component a_target, string a_method, object a_value)
		{
			string l_key = a_target.GetType().FullName + "." + a_method;
			MethodInfo l_found;
			if(!s_methods.TryGetValue(l_key, out l_found))
			{
				for(Type l_type = a_target.GetType(); l_type != null && l_found == null; l_type = l_type.BaseType)
				{
					foreach(MethodInfo l_method in l_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if(l_method.Name == a_method && l_method.GetParameters().Length <= 1)
						{
							l_found = l_method;
						}
					}
				}
				s_methods[l_key] = l_found;
			}
			if(l_found != null)
			{
				object[] l_arguments = l_found.GetParameters().Length == 1 ? new object[] { a_value } : null;
				l_found.Invoke(a_target, BindingFlags.DoNotWrapExceptions, null, l_arguments, null);
			}
		}
	}
}
