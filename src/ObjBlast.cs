using UnityEngine;

/// <summary>
/// An object to blast off the level: counted by the BlastController until it falls onto it.
/// </summary>
public class ObjBlast : MonoBehaviour
{
	private GameObject m_blastController;
	
	void Awake()
	{
		m_blastController = GameObject.FindWithTag("BlastController");
	}
	
	void Start()
	{
		if(m_blastController)
		{
			m_blastController.GetComponent<BlastController>().RegisterBlastObj(gameObject);
		}
	}
	
	public void HasFallen()
	{
		if(m_blastController)
		{
			m_blastController.GetComponent<BlastController>().ReleaseBlastObj(gameObject);
		}
	}
}
