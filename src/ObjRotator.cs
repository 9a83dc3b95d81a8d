using UnityEngine;

public class ObjRotator : MonoBehaviour {
	
	public Vector3 m_rotationAxis = new Vector3(0,1,0);
	public float m_speed = 25;

	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second about the local axis; 25 gives a full turn in 14.4
		// seconds.
		transform.Rotate(m_rotationAxis, m_speed*Time.deltaTime);
	}
}
