/*
 * Drives a fake progress bar at speeds that change at random, and loads the Menu scene once the
 * elapsed time passes FakeLoadingTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour {

	public float FakeLoadingTime = 3f;
	public Image ProgressBar;
	public Text Progress;
	float percent, time, speed, fs;

	void Awake()
	{
		time = 0;
	}

	void Update ()
	{
		fs += Time.deltaTime * Random.Range(0.25f,1.5f);
		// speed starts at 0, so the bar stays still until fs first passes 1.
		if(fs > 1) 
			{
			speed = Random.Range(0.1f, 3);
			fs = 0;
		}
		time += Time.deltaTime * speed;
		percent = time / FakeLoadingTime;
		ProgressBar.fillAmount = percent;
		Progress.text = "LOADING..."+((int)(100 * percent)).ToString()+"%";
		if (time > FakeLoadingTime)
			Application.LoadLevel ("Menu");
	}
}
