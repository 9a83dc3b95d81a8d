/*
 * Adds this object to the ObjWind list of any "Wind"-tagged trigger it enters, and removes it
 * again on exit.
 */
using UnityEngine;

public class Explode : MonoBehaviour
{
	void OnTriggerEnter(Collider a_obj)
	{
		if(a_obj.gameObject.tag == "Wind")
		{
			a_obj.gameObject.GetComponent<ObjWind>().AddToWindObjects(this.gameObject);
		}
	}
	
	void OnTriggerExit(Collider a_obj)
	{
		if(a_obj.gameObject.tag == "Wind")
		{
			a_obj.gameObject.GetComponent<ObjWind>().RemoveToWindObjects(this.gameObject);
		}
	}
}
