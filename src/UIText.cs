/*
 * Starts or resets the ObjFade on the assigned ball info object; if none is assigned, both calls
 * do nothing.
 */
using UnityEngine;

public class UIText : MonoBehaviour {
   public GameObject	m_ballInfo;

    public void ShowText() {
    	if ( m_ballInfo )
    		m_ballInfo.GetComponent<ObjFade>().EnableFade();
    }
    
    public void Reset() {
    	if ( m_ballInfo )
    		m_ballInfo.GetComponent<ObjFade>().Reset();
    }
}
