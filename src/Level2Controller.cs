/*
 * Runs a timed button sequence. Each time MegaTimer reaches zero, the current step button unlocks,
 * and pressing it resets the timer. If MegaTimer falls to MegaTimerMin first, the level is lost.
 * After NextStepToWin presses, NextStepToWinTimer counts down to a win, while MegaTimer keeps
 * running.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2Controller : MonoBehaviour {

	public float MegaTimer = 5f;
	public Image Bar;
	public float MegaTimerMax;
	public float MegaTimerMin;
	public int NextStepToWin;
	public int Step;
	public float NextStepToWinTimer;
	public Button[] NextStepB;
	public GameManager GM;
	public int RocketOnThisLvl;
	public GameObject[] Rocket;
	public GameObject[] RocketB;

	void Start () {

		Debug.Log(PlayerPrefs.GetInt("RocketNumber"));

		GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
		RocketOnThisLvl = PlayerPrefs.GetInt("RocketNumber");
		Rocket[RocketOnThisLvl].SetActive(true);
		RocketB[RocketOnThisLvl].SetActive(true);
		Debug.Log(RocketOnThisLvl + "LOLO");

		// Remaps the saved rocket to its first button in NextStepB, since each rocket's steps sit
		// in consecutive slots: rocket 1 uses 4–6, rocket 2 uses 7–9, rocket 3 uses 10–13 and
		// rocket 4 uses 14–16. Rocket 0 keeps slot 0 and the NextStepToWin set in the inspector.
		if(RocketOnThisLvl == 1)
		{
			RocketOnThisLvl = 4;
			NextStepToWin = 3;
		}
		else if(RocketOnThisLvl == 2)
		{
			RocketOnThisLvl = 7;
			NextStepToWin = 3;
		}
		else if(RocketOnThisLvl == 3)
		{
			RocketOnThisLvl = 10;
			NextStepToWin = 4;
		}
		else if(RocketOnThisLvl == 4)
		{
			RocketOnThisLvl = 14;
			NextStepToWin = 3;
		}

		Debug.Log(PlayerPrefs.GetInt("RocketNumber") + "LOLO1");

	}

	public void NextStep()
	{
		MegaTimer = MegaTimerMax;
		NextStepB[RocketOnThisLvl].interactable = false;
		Step ++;
		RocketOnThisLvl ++;
	}

	void Update () {
	
		MegaTimer -= Time.deltaTime;

		Bar.fillAmount = MegaTimer / MegaTimerMax;

		if(Step >= NextStepToWin)
		{
			NextStepToWinTimer -= Time.deltaTime;

			if(NextStepToWinTimer <= 0)
			{
				GM.Win();
				Destroy(this);
			}
		}



		if(MegaTimer <= 0)
		{
			NextStepB[RocketOnThisLvl].interactable = true;
			if(MegaTimer <= MegaTimerMin)
			{
				//Lose
				GM.Lose();
				Destroy(this);
			}
		}


	}
}
