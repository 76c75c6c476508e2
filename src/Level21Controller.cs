/*
 * Runs a docking level. An arrow points at the Station, and entering the Station trigger unlocks
 * the engine and starts a 1.5-second lose timer. Opened cancels that timer, hides the oil leak and
 * the arrow, and begins a 10-second countdown to a win. Touching Earth loses.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level21Controller : MonoBehaviour {

	public GameObject[] Antenna;
	public GameObject OilLeak;
	public Vector3 _direction;
	public GameObject strelka;
	public Button StartEngine;
	public bool StartEnd;
	public float EndTimer;
	public float Finish;
	public bool Gameover;

	public GameManager GM;

	void Start () {
	
		// The Station's position is read only once, so the arrow keeps pointing at where the
		// Station was at start.
		_direction = GameObject.FindGameObjectWithTag("Station").transform.position;

		GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();

	}

	public void Opened()
	{
		OilLeak.SetActive(false);
		Gameover = true;
		StartEnd = false;
		Finish = 10f;
		strelka.SetActive(false);
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag("Station"))
		{
			StartEngine.interactable = true;
			StartEnd = true;
			EndTimer = 1.5f;
		}
		if(other.CompareTag("Earth"))
		{
			GameObject.Find("CanvasGame").GetComponent<GameManager>().Lose();
			Destroy(this);
		}
	}

	void Update () {

		strelka.transform.LookAt(_direction);

		if(StartEnd)
		{
			EndTimer -= Time.deltaTime;
			if(EndTimer <= 0)
			{
				GM.Lose();
				Destroy(this);
			}
		}

		if(Gameover)
		{
			Finish -= Time.deltaTime;
			if(Finish <= 0)
			{
				GM.Win();
				Destroy(this);
			}
		}

	}
}
