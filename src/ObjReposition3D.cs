/*
 * Shifts this object's world position by the given offset on each Reposition call.
 */
using UnityEngine;

public class ObjReposition3D : MonoBehaviour {

	public void Reposition( Vector3 a_offset )
	{
		Vector3 newPos = gameObject.transform.position;
		newPos += a_offset;
		
		gameObject.transform.position = newPos;
	}
}
