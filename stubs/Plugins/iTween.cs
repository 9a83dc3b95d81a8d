// Stand-in for the iTween plugin. A tween is a component on the object it moves and runs over
// frames: keys name, position, islocal, time, delay, amount, looptype (none or loop), oncomplete and
// oncompletetarget. Every easetype runs linear. A finished non-looping tween sends its oncomplete
// message to its target (the moved object unless oncompletetarget names another).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string m_kind;
	Hashtable m_args;
	float m_delay;
	float m_elapsed;
	bool m_running;
	Vector3 m_start;

	public static Hashtable Hash(params object[] a_args)
	{
		Hashtable l_hash = new Hashtable();
		for(int i = 0; i + 1 < a_args.Length; i += 2)
		{
			l_hash[a_args[i]] = a_args[i + 1];
		}
		return l_hash;
	}

	public static void MoveTo(GameObject a_target, Hashtable a_args)
	{
		Launch(a_target, "move", a_args);
	}

	public static void PunchScale(GameObject a_target, Hashtable a_args)
	{
		Launch(a_target, "scale", a_args);
	}

	public static void PunchScale(GameObject a_target, Vector3 a_amount, float a_time)
	{
		PunchScale(a_target, Hash("amount", a_amount, "time", a_time));
	}

	public static void PunchPosition(GameObject a_target, Hashtable a_args)
	{
		Launch(a_target, "punch", a_args);
	}

	public static void PunchPosition(GameObject a_target, Vector3 a_amount, float a_time)
	{
		PunchPosition(a_target, Hash("amount", a_amount, "time", a_time));
	}

	public static void Stop(GameObject a_target)
	{
		foreach(iTween l_tween in a_target.GetComponents<iTween>())
		{
			Destroy(l_tween);
		}
	}

	/// <summary>
	/// A new tween of a kind replaces the one of that kind already running on the object.
	/// </summary>
	static void Launch(GameObject a_target, string a_kind, Hashtable a_args)
	{
		foreach(iTween l_tween in a_target.GetComponents<iTween>())
		{
			if(l_tween.m_kind == a_kind)
			{
				Destroy(l_tween);
			}
		}
		iTween l_new = a_target.AddComponent<iTween>();
		l_new.m_kind = a_kind;
		l_new.m_args = a_args;
		l_new.m_delay = l_new.Number("delay", 0.0f);
	}

	float Number(string a_key, float a_default)
	{
		return m_args.ContainsKey(a_key) ? Convert.ToSingle(m_args[a_key]) : a_default;
	}

	bool IsLocal
	{
		get { return m_args.ContainsKey("islocal") && (bool)m_args["islocal"]; }
	}

	Vector3 Value
	{
		get
		{
			if(m_kind == "scale")
			{
				return transform.localScale;
			}
			return IsLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if(m_kind == "scale")
			{
				transform.localScale = value;
			}
			else if(IsLocal)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
		}
	}

	void Update()
	{
		if(m_delay > 0.0f)
		{
			m_delay -= Time.deltaTime;
			return;
		}
		if(!m_running)
		{
			m_start = Value;
			m_running = true;
		}
		float l_time = Number("time", 1.0f);
		m_elapsed += Time.deltaTime;
		float l_t = l_time > 0.0f ? Math.Min(m_elapsed / l_time, 1.0f) : 1.0f;
		if(m_kind == "move")
		{
			Vector3 l_to = (Vector3)m_args["position"];
			Value = m_start + (l_to - m_start) * l_t;
		}
		else
		{
			// A punch swings around the start and settles back on it.
			Vector3 l_amount = (Vector3)m_args["amount"];
			Value = m_start + l_amount * ((float)Math.Sin(l_t * Math.PI * 4.0) * (1.0f - l_t));
		}
		if(l_t < 1.0f)
		{
			return;
		}
		if((string)m_args["looptype"] == "loop")
		{
			Value = m_start;
			m_elapsed = 0.0f;
			m_delay = Number("delay", 0.0f);
			return;
		}
		Destroy(this);
		if(m_args.ContainsKey("oncomplete"))
		{
			GameObject l_target = m_args.ContainsKey("oncompletetarget") ? (GameObject)m_args["oncompletetarget"] : gameObject;
			l_target.SendMessage((string)m_args["oncomplete"]);
		}
	}
}
