// Stand-in for the EZ GUI plugin's controls and pointer events. A pointer event from the host
// reaches a control's delegates only while the control is enabled; a tap is PRESS then TAP, a
// swipe PRESS, DRAG..., RELEASE.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public Vector3 devicePos;
	public MonoBehaviour targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

/// <summary>
/// What every EZ GUI control shares: the enabled flag and the input delegates.
/// </summary>
public class UIControl : MonoBehaviour
{
	public bool controlIsEnabled = true;
	EZInputDelegate m_inputDelegate;

	public void AddInputDelegate(EZInputDelegate a_delegate)
	{
		m_inputDelegate += a_delegate;
	}

	public virtual bool AcceptsInput
	{
		get { return enabled && controlIsEnabled; }
	}

	/// <summary>
	/// The host's pointer: one event at a screen position.
	/// </summary>
	public void OnInput(POINTER_INFO.INPUT_EVENT a_evt, Vector3 a_devicePos)
	{
		if(!AcceptsInput)
		{
			return;
		}
		if(a_evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			OnTap();
		}
		POINTER_INFO l_ptr = new POINTER_INFO();
		l_ptr.evt = a_evt;
		l_ptr.devicePos = a_devicePos;
		l_ptr.targetObj = this;
		if(m_inputDelegate != null)
		{
			m_inputDelegate(ref l_ptr);
		}
	}

	protected virtual void OnTap()
	{
	}
}

public class UIButton : UIControl
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	[SerializeField] string m_text = "";
	[SerializeField] CONTROL_STATE m_controlState;

	public string Text
	{
		get { return m_text; }
		set { m_text = value; }
	}

	public CONTROL_STATE controlState
	{
		get { return m_controlState; }
	}

	public void SetControlState(CONTROL_STATE a_state)
	{
		m_controlState = a_state;
	}

	public override bool AcceptsInput
	{
		get { return base.AcceptsInput && m_controlState != CONTROL_STATE.DISABLED; }
	}
}

/// <summary>
/// Steps through its states on each tap, before its delegates run.
/// </summary>
public class UIStateToggleBtn : UIControl
{
	public string[] states = { "Unchecked", "Checked" };
	[SerializeField] int m_state;

	public string StateName
	{
		get { return states[m_state]; }
	}

	public void SetToggleState(string a_stateName)
	{
		m_state = System.Array.IndexOf(states, a_stateName);
	}

	protected override void OnTap()
	{
		m_state = (m_state + 1) % states.Length;
	}
}

public class UITextField : UIControl
{
}

public class UIRadioBtn : UIControl
{
}

public class UIScrollList : UIControl
{
}

public class SpriteText : MonoBehaviour
{
	[SerializeField] string m_text = "";

	public string Text
	{
		get { return m_text; }
		set { m_text = value; }
	}
}
