/*
 * Runs the first level. It shows the UFO that matches the saved RocketNumber and aims this
 * object's LookAtObject at it. The engine button unlocks after a 5-second countdown, and not
 * pressing it within 1.5 seconds loses. After pressing, the UFO rises until a win at BackTime -10.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1Controller : MonoBehaviour {

	public float BackTime = 5;
	public Transform[] UFO;
	public float Speed;
	public AudioSource soundUFO;
	public bool IsStart;
	public Button EngineStart;
	public Image Polosa;
	public GameManager GM;
	public int RocketOnThisLvl;

	public GameObject Staff;

	void Start () {

		GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
		RocketOnThisLvl = PlayerPrefs.GetInt("RocketNumber");
		UFO[RocketOnThisLvl].gameObject.SetActive(true);
		GetComponent<LookAtObject>().LookingObject = UFO[RocketOnThisLvl];
		if (RocketOnThisLvl == 4)
		{
			Staff.SetActive(false);
		}
	}

	public void UFOStart()
	{
		soundUFO.enabled = true;
		IsStart = true;
	}
	
	void Update () {

		BackTime -= Time.deltaTime;
		Polosa.fillAmount = BackTime / 5;

		if(BackTime <= 0)
		{
			EngineStart.interactable = true;
			Polosa.enabled = false;
		}

		if(BackTime <= -1.5f)
		{
			if(!IsStart)
			{
				soundUFO.enabled = false;
				GM.Lose();
				Destroy(this);
			}
		}

		if(BackTime <= -10)
		{
			if(IsStart)
			{
				soundUFO.enabled = false;
				GM.Win();
				Destroy(this);
			}
		}

		if(IsStart)
		{
			// Speed grows by 0.5 per second but is added to the position every frame, so after 2
			// seconds each frame moves the UFO 1 unit further than at the start.
			UFO[RocketOnThisLvl].position += Vector3.up * Speed;

			Speed += Time.deltaTime * 0.5f;
		}

	}
}
