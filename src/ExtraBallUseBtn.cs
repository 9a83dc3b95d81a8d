/*
 * Puts text on the assigned label's SpriteText; does nothing without a label.
 */
using UnityEngine;

public class ExtraBallUseBtn : MonoBehaviour
{
	public GameObject m_text;
	
	public void SetText(string a_text)
	{
		if(m_text)
		{
			m_text.GetComponent<SpriteText>().Text = a_text;
		}
	}
}
