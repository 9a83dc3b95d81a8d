// Stand-in for Unity's built-in components: Transform, Renderer, Material, colliders, Rigidbody,
// ConstantForce, Camera, AudioSource, ParticleSystem and the contact types. Nothing is drawn and
// there is no physics simulation: bodies move by their velocity, contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * m_localPosition; }
			set { m_localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		/// <summary>
		/// Keeps the world position and rotation, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 l_position = position;
				Quaternion l_rotation = rotation;
				if(m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if(value != null)
				{
					value.m_children.Add(this);
				}
				position = l_position;
				rotation = l_rotation;
			}
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int a_index)
		{
			return m_children[a_index];
		}

		public void Rotate(Vector3 a_axis, float a_angle)
		{
			m_localRotation = m_localRotation * Quaternion.AngleAxis(a_angle, a_axis);
		}

		public Vector3 TransformDirection(Vector3 a_direction)
		{
			return rotation * a_direction;
		}
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_enabled = true;
		public Material material = new Material();

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

		public Color GetColor(string a_name)
		{
			Color l_color;
			return m_colors.TryGetValue(a_name, out l_color) ? l_color : new Color(1, 1, 1, 1);
		}

		public void SetColor(string a_name, Color a_color)
		{
			m_colors[a_name] = a_color;
		}
	}

	/// <summary>
	/// An axis-aligned box around the transform's position, used by Physics.Linecast.
	/// </summary>
	public class Collider : Component
	{
		[SerializeField] bool m_enabled = true;
		/// <summary>
		/// The box ignores the transform's rotation and scale here; in Unity a box collider turns
		/// and scales with its transform.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	}

	public class BoxCollider : Collider
	{
	}

	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1.0f;

		/// <summary>
		/// A force acts over one fixed step; an impulse changes the velocity by force / mass at once.
		/// </summary>
		public void AddForce(Vector3 a_force, ForceMode a_mode = ForceMode.Force)
		{
			if(a_mode == ForceMode.Force || a_mode == ForceMode.Impulse)
			{
				a_force = a_force / mass;
			}
			if(a_mode == ForceMode.Force || a_mode == ForceMode.Acceleration)
			{
				a_force = a_force * Time.fixedDeltaTime;
			}
			// The velocity changes at once here; Unity applies a force added outside FixedUpdate
			// at its next physics step.
			velocity = velocity + a_force;
		}
	}

	public class ConstantForce : Behaviour
	{
		/// <summary>
		/// Nothing here applies this force; Unity adds it to the rigidbody each physics step.
		/// </summary>
		public Vector3 relativeForce;
	}

	public class Camera : Behaviour
	{
		float m_orthographicSize = 5.0f;

		/// <summary>
		/// An orthographic view: the screen spans twice m_orthographicSize in height around the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 a_position)
		{
			float l_unitsPerPixel = 2.0f * m_orthographicSize / Screen.height;
			Vector3 l_offset = new Vector3((a_position.x - Screen.width * 0.5f) * l_unitsPerPixel, (a_position.y - Screen.height * 0.5f) * l_unitsPerPixel, a_position.z);
			return transform.position + transform.rotation * l_offset;
		}
	}

	public class AudioSource : Behaviour
	{
		bool m_playing;

		public bool isPlaying
		{
			get { return m_playing; }
		}

		public void Play()
		{
			m_playing = true;
			Console.WriteLine("Sound: " + name + " plays");
		}

		public void Pause()
		{
			m_playing = false;
			Console.WriteLine("Sound: " + name + " paused");
		}

		public void Stop()
		{
			m_playing = false;
			Console.WriteLine("Sound: " + name + " stopped");
		}
	}

	public class ParticleSystem : Component
	{
		bool m_playing;

		public bool isStopped
		{
			get { return !m_playing; }
		}

		public void Play(bool a_withChildren)
		{
			// a_withChildren is ignored here; Unity also plays child systems when it is true.
			m_playing = true;
			Console.WriteLine("Effect: " + name + " plays at " + transform.position);
		}

		public void Stop(bool a_withChildren)
		{
			m_playing = false;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The first enabled collider that the segment enters; one it starts inside is skipped.
		/// </summary>
		public static bool Linecast(Vector3 a_start, Vector3 a_end, out RaycastHit a_hit)
		{
			a_hit = new RaycastHit();
			float l_nearest = float.MaxValue;
			foreach(GameObject l_obj in Engine.Objects)
			{
				Collider l_collider = l_obj.collider;
				if(l_collider == null || !l_collider.enabled)
				{
					continue;
				}
				float l_enter = Enter(a_start, a_end, l_obj.transform.position, l_collider.size * 0.5f);
				if(l_enter > 0.0f && l_enter <= 1.0f && l_enter < l_nearest)
				{
					l_nearest = l_enter;
					a_hit.transform = l_obj.transform;
				}
			}
			return a_hit.transform != null;
		}

		static float Enter(Vector3 a_start, Vector3 a_end, Vector3 a_center, Vector3 a_extents)
		{
			float l_enter = 0.0f;
			float l_leave = 1.0f;
			float[] l_start = { a_start.x - a_center.x, a_start.y - a_center.y, a_start.z - a_center.z };
			float[] l_delta = { a_end.x - a_start.x, a_end.y - a_start.y, a_end.z - a_start.z };
			float[] l_extents = { a_extents.x, a_extents.y, a_extents.z };
			for(int i = 0; i < 3; i++)
			{
				if(Math.Abs(l_delta[i]) < 1e-6f)
				{
					if(Math.Abs(l_start[i]) > l_extents[i])
					{
						return -1.0f;
					}
					continue;
				}
				float l_a = (-l_extents[i] - l_start[i]) / l_delta[i];
				float l_b = (l_extents[i] - l_start[i]) / l_delta[i];
				l_enter = Math.Max(l_enter, Math.Min(l_a, l_b));
				l_leave = Math.Min(l_leave, Math.Max(l_a, l_b));
			}
			return l_enter <= l_leave ? l_enter : -1.0f;
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 a_center, float a_radius)
		{
		}
	}
}
