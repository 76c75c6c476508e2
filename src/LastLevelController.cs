/*
 * Runs the final level. After a 5-second countdown the engine button unlocks, and ParachutOn must
 * be triggered within the next 1.5 seconds or the level is lost. Once Final is set, the parachute
 * grows in and LastTimer counts down to a win. Touching Earth loses at any time.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastLevelController : MonoBehaviour {

	public float BackTime = 5;
	public Vector3 _direction;
	public GameObject strelka;
	public GameObject[] Rocket;
	public bool ShuttleRocket;

	public Image Polosa;
	public GameManager GM;

	public Button EngineStart;

	public GameObject Parachut;

	public bool ParachutIsOn;

	public float LastTimer;

	public bool Final;

	void Start () {
		GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
		Rocket[PlayerPrefs.GetInt("RocketNumber")].SetActive(true);
	}

	public void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("Earth"))
		{
			GM.Lose();
			Destroy(this);
		}
	}

	public void ParachutOn()
	{
		ParachutIsOn = true;
		Final = true;
	}

	void Update () {

		if(ParachutIsOn)
		{
			// Growth is 0.03 per frame, not per second, so how fast the parachute opens depends on
			// frame rate.
			Parachut.transform.localScale += new Vector3 (0.03f,0.03f,0.03f);

			if(Parachut.transform.localScale.x >= 1f)
			{
				ParachutIsOn = false;
			}
		}

		BackTime -= Time.deltaTime;



		if(BackTime <= 0)
		{
			EngineStart.interactable = true;
		}

		if(BackTime <= -1.5f)
		{
		if(!Final)
		{
			GM.Lose();
			Destroy(this);
		}
		}

		if(Final)
		{
			LastTimer -= Time.deltaTime;

			if(LastTimer <= 0f)
			{
				GM.Win();
				Destroy(this);
			}
		}

		Polosa.fillAmount = BackTime / 5;
	}
}
