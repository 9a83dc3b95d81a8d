/*
 * Removes its own game object at start when the current level number is above 6, so the tip stays
 * only on levels up to 6 or when no LevelController is found.
 */
using UnityEngine;

public class UITipThrows : MonoBehaviour {

    private GameObject m_levelController;

    void Start () {
      m_levelController = GameObject.FindWithTag( "LevelController" );
      if ( m_levelController && m_levelController.GetComponent<LevelController>().m_currentLevelNum > 6 ) {
        Destroy( this.gameObject );
      }
    }

}
