// The player's side of the start: typed commands become frames, pointer events on EZ GUI controls,
// touches and contacts. There is no physics engine, so contacts are delivered here as Unity would
// send them: enter/exit for triggers, hit for a collision that then rests until exit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public const float FrameSeconds = 1.0f / 60.0f;

	class Contact
	{
		public GameObject m_obj;
		public GameObject m_by;
		public bool m_trigger;
	}

	static List<Contact> s_contacts = new List<Contact>();

	/// <summary>
	/// Runs one command line; false on quit.
	/// </summary>
	public static bool Run(string a_line)
	{
		string[] l_words = a_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(l_words.Length == 0)
		{
			return true;
		}
		Console.WriteLine("> " + a_line.Trim());
		string l_name = l_words.Length > 1 ? l_words[1] : "";
		string l_by = l_words.Length > 2 ? l_words[2] : null;
		switch(l_words[0])
		{
			case "quit":
				return false;
			case "wait":
				Wait(float.Parse(l_name, CultureInfo.InvariantCulture));
				break;
			case "tap":
				Tap(l_name);
				break;
			case "swipe":
				Swipe(float.Parse(l_name, CultureInfo.InvariantCulture), float.Parse(l_by, CultureInfo.InvariantCulture));
				break;
			case "enter":
				Touch(l_name, l_by, true);
				break;
			case "hit":
				Touch(l_name, l_by, false);
				break;
			case "exit":
				Exit(l_name, l_by);
				break;
			case "pause":
			case "resume":
				foreach(GameObject l_obj in Engine.Objects)
				{
					l_obj.SendMessage("OnApplicationPause", l_words[0] == "pause");
				}
				Frame();
				break;
			case "show":
				Frame();
				Show();
				break;
			default:
				Console.WriteLine("Unknown command: " + l_words[0]);
				break;
		}
		return true;
	}

	public static void Wait(float a_seconds)
	{
		for(float l_time = 0.0f; l_time < a_seconds - 0.001f; l_time += FrameSeconds)
		{
			Frame();
		}
	}

	/// <summary>
	/// One frame; contacts that rest send their Stay message first.
	/// </summary>
	static void Frame()
	{
		foreach(Contact l_contact in s_contacts.ToArray())
		{
			if(!Touchable(l_contact.m_obj) || !Touchable(l_contact.m_by))
			{
				s_contacts.Remove(l_contact);
				continue;
			}
			Send(l_contact, "Stay");
		}
		Engine.Step(FrameSeconds);
	}

	static bool Touchable(GameObject a_obj)
	{
		return a_obj && a_obj.collider != null && a_obj.collider.enabled;
	}

	static GameObject Find(string a_name)
	{
		GameObject l_found = Engine.Objects.Find(a_obj => a_obj.name == a_name);
		if(!l_found)
		{
			Console.WriteLine("No object " + a_name);
		}
		return l_found;
	}

	/// <summary>
	/// After a frame, PRESS then TAP on the control of that name or text, the one that takes input
	/// first; then a frame, and one more for a scene that the tap loads to start.
	/// </summary>
	public static void Tap(string a_name)
	{
		Frame();
		UIControl l_target = null;
		foreach(GameObject l_obj in Engine.Objects)
		{
			UIControl l_control = l_obj.GetComponent<UIControl>();
			UIButton l_button = l_obj.GetComponent<UIButton>();
			if(l_control != null && (l_obj.name == a_name || (l_button != null && l_button.Text == a_name)) && (l_target == null || !l_target.AcceptsInput))
			{
				l_target = l_control;
			}
		}
		if(l_target == null)
		{
			Console.WriteLine("No control " + a_name);
			return;
		}
		Vector3 l_position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
		l_target.OnInput(POINTER_INFO.INPUT_EVENT.PRESS, l_position);
		l_target.OnInput(POINTER_INFO.INPUT_EVENT.TAP, l_position);
		Frame();
		Frame();
	}

	/// <summary>
	/// A finger pressed at the screen's centre, dragged by (DX, DY) pixels over frames, then lifted.
	/// </summary>
	public static void Swipe(float a_dx, float a_dy)
	{
		Frame();
		GameObject l_input = GameObject.FindWithTag("PlayerInput");
		if(!l_input)
		{
			Console.WriteLine("Nothing takes a swipe here");
			return;
		}
		UIButton l_button = l_input.GetComponent<UIButton>();
		Vector3 l_from = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
		Vector3 l_position = l_from;
		Pointer(l_from);
		l_button.OnInput(POINTER_INFO.INPUT_EVENT.PRESS, l_from);
		Frame();
		for(int i = 1; i <= 5; i++)
		{
			l_position = l_from + new Vector3(a_dx, a_dy, 0) * (Math.Min(i, 4) / 4.0f);
			Pointer(l_position);
			l_button.OnInput(POINTER_INFO.INPUT_EVENT.DRAG, l_position);
			Frame();
		}
		l_button.OnInput(POINTER_INFO.INPUT_EVENT.RELEASE, l_position);
		Input.touches = new Touch[0];
		Frame();
	}

	/// <summary>
	/// Where the finger is: the mouse, as Unity reports the first touch, and a touch on a device
	/// that has touch input.
	/// </summary>
	static void Pointer(Vector3 a_position)
	{
		Input.mousePosition = a_position;
		Input.touches = Input.touchSupported ? new Touch[] { new Touch { position = a_position } } : new Touch[0];
	}

	/// <summary>
	/// BY (the player unless named) enters the trigger NAME, or hits NAME and rests on it.
	/// </summary>
	public static void Touch(string a_name, string a_by, bool a_trigger)
	{
		Frame();
		Contact l_contact = new Contact();
		l_contact.m_obj = Find(a_name);
		l_contact.m_by = a_by == null ? GameObject.FindWithTag("Player") : Find(a_by);
		l_contact.m_trigger = a_trigger;
		if(Touchable(l_contact.m_obj) && Touchable(l_contact.m_by))
		{
			s_contacts.Add(l_contact);
			Send(l_contact, "Enter");
		}
		Frame();
	}

	public static void Exit(string a_name, string a_by)
	{
		Frame();
		foreach(Contact l_contact in s_contacts.ToArray())
		{
			if(l_contact.m_obj.name == a_name && (a_by == null ? l_contact.m_by.tag == "Player" : l_contact.m_by.name == a_by))
			{
				s_contacts.Remove(l_contact);
				Send(l_contact, "Exit");
			}
		}
		Frame();
	}

	static void Send(Contact a_contact, string a_phase)
	{
		if(a_contact.m_trigger)
		{
			a_contact.m_obj.SendMessage("OnTrigger" + a_phase, a_contact.m_by.collider);
			a_contact.m_by.SendMessage("OnTrigger" + a_phase, a_contact.m_obj.collider);
			return;
		}
		ContactPoint l_point = new ContactPoint { point = a_contact.m_by.transform.position };
		a_contact.m_obj.SendMessage("OnCollision" + a_phase, new Collision { gameObject = a_contact.m_by, contacts = new ContactPoint[] { l_point } });
		a_contact.m_by.SendMessage("OnCollision" + a_phase, new Collision { gameObject = a_contact.m_obj, contacts = new ContactPoint[] { l_point } });
	}

	/// <summary>
	/// Each live object: shown or hidden (and its material), its text or state, or where it is and
	/// how it moves.
	/// </summary>
	public static void Show()
	{
		foreach(GameObject l_obj in Engine.Objects)
		{
			string l_line = l_obj.name;
			if(l_obj.renderer != null)
			{
				l_line += (l_obj.renderer.enabled ? " shown" : " hidden") + (l_obj.renderer.material.name != "" ? " in " + l_obj.renderer.material.name : "");
			}
			UIButton l_button = l_obj.GetComponent<UIButton>();
			SpriteText l_text = l_obj.GetComponent<SpriteText>();
			UIStateToggleBtn l_toggle = l_obj.GetComponent<UIStateToggleBtn>();
			if(l_button != null)
			{
				l_line += " \"" + l_button.Text + "\"" + (l_button.AcceptsInput ? "" : " off") + (l_button.controlState == UIButton.CONTROL_STATE.DISABLED ? " disabled" : "");
			}
			else if(l_text != null)
			{
				l_line += " \"" + l_text.Text + "\"";
			}
			else if(l_toggle != null)
			{
				l_line += " " + l_toggle.StateName;
			}
			else
			{
				l_line += " at " + l_obj.transform.position + (l_obj.rigidbody != null ? " moving " + l_obj.rigidbody.velocity : "");
			}
			Console.WriteLine(l_line);
		}
	}
}
