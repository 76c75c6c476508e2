/*
 * Cycles a Text label through texts, showing one entry per delta seconds of unscaled time, so it
 * keeps running while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnim : MonoBehaviour {

	public float delta = 0.5f;
	public string[] texts;
	float nextTime;
	int i = 0;
	Text txt;

	void Awake () {
		txt = GetComponent < Text > ();
		txt.text = texts[i];
		nextTime = Time.unscaledTime + delta;
	}

	void Update () {
		if (nextTime < Time.unscaledTime) {
			// Wraps back to the first entry after the last, so texts must not be empty.
			i = (i + 1) % texts.Length;
			txt.text = texts[i];
			nextTime = Time.unscaledTime + delta;
		}
	}
}
