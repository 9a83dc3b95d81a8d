/*
 * Tracks one level's state: throws used, star hits, elapsed time, pause and game over. Pausing
 * sets Time.timeScale to 0, which also stops every deltaTime-based timer. After SetGameOver,
 * Update stops the game timer. If results were requested, it shows the results screen once after a
 * two-second delay. Changes to the throw count are passed to the pause menu's display.
 */
using UnityEngine;

public class Gameplay : MonoBehaviour
{
	public int m_numOfAllowedThrows = 1;
	public float[] m_finishTimes = new float[3];
	
	private int m_ballsThrown;
	private int m_starHitCount;
	private GameObject m_UIPauseMenu;
	private GameObject m_UIResultsObj;
	private float m_showResultsTimer = 2.0f;
	private bool m_showResults = true;
	
	private bool m_pause;
	private bool m_gameOver;
	private float m_gameTimer;
	
	private bool m_levelUnlocked;
	
	public int GetBallsThrown() {return m_ballsThrown;}
	
	public void IncStarHitCount() {m_starHitCount++;}
	public int GetStarHitCount() {return m_starHitCount;}
	
	public bool IsPaused() {return m_pause;}
	public bool GetGameOver() {return m_gameOver;}
	public float GetGameTimer() {return m_gameTimer;}
	public void SetGameOver(bool a_gameOver, 
		bool a_showResults = true, 
		bool a_levelUnlocked = false)
	{
		m_gameOver = a_gameOver; 
		m_showResults = a_showResults;
		
		m_levelUnlocked = a_levelUnlocked;
		
		print("m_levelUnlocked: " + m_levelUnlocked);
	}
	
	public void ShowResults()
	{
		if(m_UIResultsObj)
		{
			m_UIResultsObj.GetComponent<UIResults>().Enable(true);
			m_UIResultsObj.GetComponent<UIResults>().UpdateResults(m_levelUnlocked);
		}
	}
	
	void Awake()
	{
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_UIResultsObj = GameObject.FindWithTag("UIResults");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_gameOver)
		{
			if(m_showResults)
			{
				// Counts down from 2 seconds; ShowResults runs on the first frame below zero, and
				// clearing m_showResults stops it from running again.
				m_showResultsTimer -= Time.deltaTime;
				if(m_showResultsTimer < 0.0f)
				{
					ShowResults();
					m_showResults = false;
				}
			}
			return;
		}
		
		if(m_pause)
		{
			return;
		}
		
		// Update time
		m_gameTimer += Time.deltaTime;
	}
	
	public void Pause()
	{
		// Toggles rather than sets, so two calls cancel each other out; ForcePause and UnPause set
		// the state directly.
		m_pause = !m_pause;
		
		if(m_pause)
		{
			Time.timeScale = 0.0f;
		}
		else
		{
			Time.timeScale = 1.0f;
		}
	}
	
	public void ForcePause()
	{
		m_pause = true;		
		Time.timeScale = 0.0f;
	}
	
	public void UnPause()
	{
		m_pause = false;		
		Time.timeScale = 1.0f;
	}
	
	public void IncBallThrown()
	{
		m_ballsThrown++;
		
		if(m_UIPauseMenu)
		{
			m_UIPauseMenu.GetComponent<UIPauseMenu>().TakeFromNumOfThrows();
		}
	}
	
	public void DecBallThrown()
	{
		// Gives a throw back, as ExtraBallsController does when an extra ball is used.
		m_ballsThrown--;
				
		if(m_UIPauseMenu)
		{
			m_UIPauseMenu.GetComponent<UIPauseMenu>().UpdateNumOfThrows();
		}
	}
	
	public int GetBallsRemaining()
	{
		// With 1 allowed and 1 thrown this returns 0; using an extra ball makes it 1 again.
		return m_numOfAllowedThrows - m_ballsThrown;
	}
}
