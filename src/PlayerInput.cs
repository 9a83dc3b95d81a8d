/*
 * Turns a press, drag and release on this object's UIButton into a Player.Move or Player.Stop.
 * OnDown stores the press position as an anchor, and OnDrag records whether the button reports
 * dragging. Update reads the mouse or the first touch, as chosen in Awake, and pulls the anchor
 * toward the pointer at m_powerDec pixels per second while setting m_power to the pointer position
 * minus the anchor. OnUp sends that vector to Move when it is longer than m_dragThreshold, calls
 * Stop otherwise, and clears the swipe state. Each input handler and Update return early while
 * Gameplay reports it is paused.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
		public GameObject m_centerOfScene;
		Vector2 m_cameraRotationAngle = new Vector3( 0f, 0f, 0f );
		float m_cameraMoveSpeed = 0.5f;
		/// <summary>
		/// Dead zone in pixels: once the anchor is 2 pixels or less from the pointer, it stops
		/// moving and m_power stops updating.
		/// </summary>
		float m_cameraMoveThreshold = 2f;
		GameObject m_mainCamera;
		GameObject m_UICamera;
		GameObject m_player;
		Vector3 m_onDownPos = new Vector3( 0f, 0f, 0f );
		Vector2 m_onDraggingPos = new Vector3( 0f, 0f );
		Vector2 m_onDraggingPosPrev = new Vector3( 0f, 0f );
        float m_dragThreshold = 6f;
		bool m_dragging = false;
		bool m_draggingInit = true;
		/// <summary>
		/// Set in Awake: touch where the device supports it, the mouse branch in Update otherwise.
		/// </summary>
		bool m_mobileControls = false;
		bool m_haveBeendragging = false;
		GameObject m_constantObj = null;
		GameObject m_gameplayController = null;
		Vector3 m_direction = new Vector3( 0f, 0f, 0f );
		Vector3 m_power = new Vector3( 0f, 0f, 0f );
		bool m_isDown = false;
		float m_resetDragPosTimer = 0f;
		float m_resetDragPosTimerMax = 1f;
		/// <summary>
		/// Pixels per second that the anchor moves toward the pointer, so holding the pointer still
		/// slowly lowers the power.
		/// </summary>
		float m_powerDec = 100f;
		public GameObject m_trailInput;

		void Awake()
		{
				m_mobileControls = Input.touchSupported;
		}

		void Start ()
		{
				m_mainCamera = GameObject.FindWithTag ("MainCamera");
				m_UICamera = GameObject.FindWithTag ("UICamera");
				m_player = GameObject.FindWithTag ("Player");
				m_gameplayController = GameObject.FindWithTag ("Gameplay");
				m_constantObj = GameObject.FindWithTag ("ConstantObj");
				
				// All three delegates get every event from the same button, and each one filters
				// by event type.
				GetComponent<UIButton>().AddInputDelegate( OnDown );
				GetComponent<UIButton>().AddInputDelegate( OnUp );
				GetComponent<UIButton>().AddInputDelegate( OnDrag );
		}

		void OnDown( ref POINTER_INFO ptr )
		{
				if (m_gameplayController != null && m_gameplayController.GetComponent<Gameplay>().IsPaused() == true)
				{
						return;
				}

				if( ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS )
				{
						// Touch vars
						m_onDownPos = ptr.devicePos;
						m_resetDragPosTimer = 0;

						// Controlling the Player
						m_isDown = true;
				}
		}

		void OnUp( ref POINTER_INFO ptr )
		{
				if (m_gameplayController != null && m_gameplayController.GetComponent<Gameplay>().IsPaused() == true)
				{
						return;
				}

				// Moving off the button ends the swipe the same way a release does.
				if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
				{
						if( m_player != null && m_gameplayController != null )
						{
								if (m_gameplayController.GetComponent<Gameplay>().IsPaused() == false)
								{
										if( m_power.magnitude > m_dragThreshold )
										{
												m_player.GetComponent<Player>().Move( m_power );
										}
										else
										{
												m_player.GetComponent<Player>().Stop();
										}
								}
						}

						// Cleared so that a later tap with no drag sends a zero vector, which is
						// below the threshold and calls Stop.
						m_power = Vector3.zero;
						m_direction = Vector3.zero;
						m_onDownPos = Vector3.zero;
						m_isDown = false;

						// The swipe sound depends on Update having seen a drag, not on whether the
						// power passed the threshold.
						if (m_haveBeendragging && m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectSwipe();
						}
				}
		}

		void OnDrag( ref POINTER_INFO ptr )
		{
				if (m_gameplayController != null && m_gameplayController.GetComponent<Gameplay>().IsPaused() == true)
				{
						return;
				}

				// Any event other than DRAG clears the flag, and the flag keeps its value until
				// the button reports again.
				m_dragging = false;

				if( ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG )
				{
						m_dragging = true;
				}
				else
				{
						m_draggingInit = true;
				}
		}

		void Update()
		{
				if (m_gameplayController != null && m_gameplayController.GetComponent<Gameplay>().IsPaused() == true)
				{
						return;
				}

				if (m_mobileControls == true)
				{
						if (Input.touchCount == 0)
						{
								m_haveBeendragging = false;
						}
				}
				else
				{
						// ---------------------------
						// Mouse input
						// ---------------------------
						if (m_isDown == true && m_haveBeendragging == true)
						{
								// Example: press at (100,100) and drag to (300,100) at 0.02 s per
								// frame. The anchor moves 2 pixels toward the pointer, to
								// (102,100). If last frame's drag position was (300,100), m_power
								// becomes (198,0).
								Vector3 differnceToMouse = m_onDownPos - new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
								if (differnceToMouse.magnitude > m_cameraMoveThreshold)
								{
										Vector3 differnceToMouseNormalized = differnceToMouse.normalized;
										Vector3 amountToDec = differnceToMouseNormalized * m_powerDec * Time.deltaTime;
										m_onDownPos -= amountToDec;

										m_power = m_onDraggingPos - new Vector2(m_onDownPos.x, m_onDownPos.y);
								}
						}

						if (m_dragging == true)
						{
								if (m_trailInput != null && m_UICamera != null)
								{
										Vector3 screenPos = m_UICamera.camera.ScreenToWorldPoint(Input.mousePosition);
										m_trailInput.transform.position = new Vector3(screenPos.x, screenPos.y, m_trailInput.transform.position.z);
								}

								// Stored after the anchor step above, so that step uses the
								// previous frame's position.
								m_onDraggingPos = Input.mousePosition;

								if (m_draggingInit == true)
								{
										m_onDraggingPosPrev = m_onDraggingPos;

										m_draggingInit = false;
								}

								m_haveBeendragging = true;

								m_onDraggingPosPrev = m_onDraggingPos;

						}
						else
						{
								m_draggingInit = true;
						}
				}

				// ---------------------------
				// Touch input
				// ---------------------------

				if( m_mainCamera != null && m_UICamera != null )
				{
						// Touch handling runs only when both cameras were found, and it reads only
						// the first touch.
						if (m_mobileControls == true)
						{
								if (Input.touchCount >= 1)
								{
										Touch touch = Input.touches[0];

										if (m_isDown == true && m_haveBeendragging == true)
										{
												Vector3 differnceToTouch = m_onDownPos - new Vector3(touch.position.x, touch.position.y, 0f);
												if (differnceToTouch.magnitude > m_cameraMoveThreshold)
												{
														Vector3 differnceToTouchNormalized = differnceToTouch.normalized;
														Vector3 amountToDec = differnceToTouchNormalized * m_powerDec * Time.deltaTime;
														m_onDownPos -= amountToDec;

														// Same anchor chase as the mouse branch, using the
														// first touch's position.
														m_power = m_onDraggingPos - new Vector2(m_onDownPos.x, m_onDownPos.y);
												}
										}

										m_onDraggingPos = touch.position;

										if (m_trailInput != null && m_UICamera != null)
										{
												// Places the trail at the pointer in the UI camera's
												// world space while keeping its own depth.
												Vector3 screenPos = m_UICamera.camera.ScreenToWorldPoint(touch.position);
												m_trailInput.transform.position = new Vector3(screenPos.x, screenPos.y, m_trailInput.transform.position.z);
										}

			
										if (m_draggingInit == true)
										{
												m_onDraggingPosPrev = m_onDraggingPos;
		
												m_draggingInit = false;
										}

										m_haveBeendragging = true;

										m_onDraggingPosPrev = m_onDraggingPos;
								}
								else
								{
										m_draggingInit = true;
								}
						}
				}
		}
}
