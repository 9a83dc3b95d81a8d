/*
 * At Start, treats the object's current position as screen coordinates, adds the screen width or
 * height for the right or top flags plus m_screenOffset, and converts the result to a world point
 * through a camera. By default the object keeps its original z.
 */
using UnityEngine;

public class ObjReposition : MonoBehaviour {

	public bool m_positionLeftSide;
	public bool m_positionRightSide;
	public bool m_positionTopSide;	
	public bool m_positionBottomSide;
	
	public Camera m_camera;
	public Vector2 m_screenOffset = new Vector2(0,0);
	
	public bool m_useOriginalPosZ = true;
	
	void Start () 
	{
		
		if( !m_camera )
		{
			// When no camera is assigned, the camera on the object tagged "UICamera" is used.
			m_camera = GameObject.FindWithTag("UICamera").camera;
		}
		if( m_camera )
		{
			Vector3 originalObjPos = gameObject.transform.position;
			float originalObjPosZ = originalObjPos.z;
			
			// Make a screen to world position
			if( m_positionLeftSide )
				originalObjPos += new Vector3(0, 0,0);
			if( m_positionRightSide )
				originalObjPos += new Vector3(Screen.width, 0,0);
			if( m_positionTopSide )
				originalObjPos += new Vector3(0, Screen.height,0);
			if( m_positionBottomSide )
				originalObjPos += new Vector3(0, 0,0);
			
			// Include the screen offset
			originalObjPos += new Vector3( m_screenOffset.x, m_screenOffset.y, 0 );
			
			originalObjPos = m_camera.ScreenToWorldPoint( originalObjPos );
			if( m_useOriginalPosZ )
				originalObjPos.z = originalObjPosZ;
			
			
			gameObject.transform.position = originalObjPos;
		}
	}
}
