/*
 * Keeps two toggle buttons working as a pair that chooses normal or high graphics, with the
 * setting itself stored on the tagged ConstantObj. Start hooks both buttons' input and sets their
 * first states from GetGraphicsAreSetHigh. A tap, release or move-off on either button plays a
 * click, unchecks the other button and stores the choice. If the tapped button was already
 * checked, its toggle has just turned it off, so the handler raises a flag and LateUpdate checks
 * it again, leaving one button checked.
 */
using UnityEngine;

public class OptionsGraphics : MonoBehaviour
{
		public GameObject m_normalGraphicsBtn;
		public GameObject m_highGraphicsBtn;
		/// <summary>
		/// Looked up in Awake so that Start, which runs later, can read the stored setting.
		/// </summary>
		GameObject m_constantObj;
		bool m_updateNormalToChecked = false;
		bool m_updateHighToChecked = false;

		void Awake()
		{
				m_constantObj = GameObject.FindWithTag ("ConstantObj");
		}

		void Start ()
		{
				if (m_normalGraphicsBtn)
				{
						m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().AddInputDelegate( NormalGraphicsBtn );
				}

				if (m_highGraphicsBtn)
				{
						m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().AddInputDelegate( HighGraphicsBtn );
				}

				// The first states are set only when the ConstantObj and both buttons exist;
				// otherwise the buttons keep whatever states they had.
				if (m_constantObj != null && m_normalGraphicsBtn != null && m_highGraphicsBtn != null)
				{
						if (m_constantObj.GetComponent<ConstantObj>().GetGraphicsAreSetHigh() == true)
						{
								m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Unchecked");
								m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Checked");
						}
						else
						{
								m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Checked");
								m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Unchecked");
						}
				}
		}

		/// <summary>
		/// Each flag is cleared as soon as it is applied, so the button is checked again once per
		/// tap.
		/// </summary>
		void LateUpdate()
		{
				if (m_updateNormalToChecked == true)
				{
						m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Checked");
						m_updateNormalToChecked = false;
				}

				if (m_updateHighToChecked == true)
				{
						m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Checked");
						m_updateHighToChecked = false;
				}
		}

		void NormalGraphicsBtn( ref POINTER_INFO ptr )
		{
				if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
				{
						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
						}

						// StateName is read after the toggle has already changed; "Unchecked" here
						// means the active option was tapped, so LateUpdate checks it again.
						if (m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().StateName == "Unchecked")
						{
								m_updateNormalToChecked = true;
						}

						m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Unchecked");
						m_constantObj.GetComponent<ConstantObj>().SetGraphicsToHigh(false);
				}
		}

		void HighGraphicsBtn( ref POINTER_INFO ptr )
		{
				if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
				{
						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
						}

						if (m_highGraphicsBtn.GetComponent<UIStateToggleBtn>().StateName == "Unchecked")
						{
								m_updateHighToChecked = true;
						}

						m_normalGraphicsBtn.GetComponent<UIStateToggleBtn>().SetToggleState("Unchecked");
						m_constantObj.GetComponent<ConstantObj>().SetGraphicsToHigh(true);
				}
		}
}
