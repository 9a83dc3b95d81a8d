using UnityEngine;

public class UILevelController : MonoBehaviour 
{
	public GameObject m_UIZoneLevelBtn;

	private GameObject m_levelController;
	private GameObject m_constantObj;
	           
	// Use this for initialization
	void Start () 
	{
		m_levelController = GameObject.FindWithTag("LevelController");
		m_constantObj = GameObject.FindWithTag("ConstantObj");		
		
		if(m_levelController && m_UIZoneLevelBtn)
		{
			// get level status first
			m_levelController.GetComponent<LevelController>().GetAllLevelStatus();
			
			// grid of 5 (buttons per row)
			int columnCount = 5;			
			float boxSizeX = 1.75f;
			float boxPaddingX = 0.25f;
			// Centres the row. Five columns at a 2.0 stride put the first button at -4.0 and the
			// last at +4.0.
			float columnPivotX = -((boxPaddingX + boxSizeX) * (columnCount - 1) * 0.5f);
			
			float boxSizeY = 1.75f;
			float boxPaddingY = 0.25f;
									
			// get current zone
			int zone = m_levelController.GetComponent<LevelController>().m_currentZone;
			
			// get number of levels for current zone
			int levelCount = m_levelController.GetComponent<LevelController>().GetNumOfLevelsForZone(zone);
					
			// how many rows?
			int rowCount = levelCount / columnCount;
			
			// row pivot position
			float rowPivotY = (boxPaddingY + boxSizeY) * (rowCount - 1) * 0.5f;
			
			int zoneCount = m_levelController.GetComponent<LevelController>().m_currentZone;
			int levelNum = 1;
			
			for (int jj = 0; jj < rowCount; ++jj) 
			{
				Vector3 levelBtnPos = new Vector3(columnPivotX, rowPivotY - (boxPaddingY + boxSizeY) * jj, -0.1f);
				
				for (int ii = 0; ii < columnCount; ++ii) 
				{
					// Star key is "zone{zone}level{n}stars". Levels are numbered from 1, left to
					// right, row by row.
					int numStars = EncryptedPlayerPrefs.GetInt("zone" + zoneCount + "level" + levelNum + "stars", 0);
					
					// Each button is created at the previous column's x, then moved to column ii.
					GameObject newObj = Instantiate(m_UIZoneLevelBtn, levelBtnPos, m_UIZoneLevelBtn.transform.rotation) as GameObject;					
					levelBtnPos.x = columnPivotX + (boxPaddingX + boxSizeX) * ii;
					newObj.transform.position = levelBtnPos;					
					// The button text is the level number, and BtnInput parses it back, so it must
					// stay a plain integer.
					newObj.GetComponent<UIButton>().Text = levelNum + ""; 
					newObj.GetComponent<UIButton>().AddInputDelegate(BtnInput);
					newObj.GetComponent<UILevelBtn>().SetNumberOfStarsToShow(numStars);
					
					// Locked levels show disabled, and BtnInput checks the unlock again before
					// loading.
					if(m_levelController.GetComponent<LevelController>().IsLevelUnlocked(levelNum) == false)
					{
						newObj.GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
					}

					levelNum++;
				}
			}
		}
	}
			
	void BtnInput(ref POINTER_INFO ptr)
    {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(ptr.targetObj.gameObject && ptr.targetObj.gameObject.GetComponent<UIButton>())
			{
				int levelNum = 
					int.Parse(ptr.targetObj.gameObject.GetComponent<UIButton>().Text);
				
				if(m_levelController.GetComponent<LevelController>().IsLevelUnlocked(levelNum))
				{	
					m_levelController.GetComponent<LevelController>().m_currentLevelNum = levelNum;
					
					int zone = m_levelController.GetComponent<LevelController>().m_currentZone;
					
					if(m_constantObj)
					{
						m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + zone + "level" + levelNum, false);
					}
				}
			}
		}
	}
}
