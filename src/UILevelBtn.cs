using UnityEngine;

public class UILevelBtn : MonoBehaviour 
{
	public GameObject m_star1;
	public GameObject m_star2;
	public GameObject m_star3;
	
	/// <summary>
	/// Removes the star icons above a_num: 2 drops one, 1 drops two, 0 or less drops all three, and
	/// 3 or more keeps all. If any icon is unassigned, nothing happens.
	/// </summary>
	public void SetNumberOfStarsToShow(int a_num)
	{
		if(m_star1 && m_star2 && m_star3)
		{
			if(a_num == 2)
			{
				Destroy(m_star3);
			}
			else if(a_num == 1)
			{
				Destroy(m_star3);
				Destroy(m_star2);
			}
			else if(a_num <= 0)
			{
				Destroy(m_star3);
				Destroy(m_star2);
				Destroy(m_star1);
			}
		}
	}
}
