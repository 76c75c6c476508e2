/*
 * Each frame, shows every btns object if any non-null menu entry is active, and hides them
 * otherwise.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	public GameObject[] menu;
	public GameObject[] btns;
	bool b;

	void Update () {
		b = false;
		foreach (GameObject go in menu) {
			if (go != null)
				if (go.activeSelf)
					b = true;
		}
		foreach (GameObject go in btns)
			go.SetActive (b);
	}
}
