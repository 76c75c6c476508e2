/*
 * Awake records each button's starting position. ResizeGUI then scales that x by the screen's
 * aspect divided by w/h. For example, with 4:3 on a 1920x1080 screen, x is multiplied by about
 * 1.33.
 */
using UnityEngine;

public class Resizer : MonoBehaviour {
	public GameObject[] btn;
	Vector3[] vbtn;
	public float w = 4;
	public float h = 3;
	float k = 1;
	float cw, ch, ck;

	public void ResizeGUI(){
		k = w/h;
		cw = Screen.width;
		ch = Screen.height;
		ck = cw / ch;
		for (int i=0;i<btn.Length;i++){
			btn[i].transform.position = new Vector3(vbtn[i].x*ck/k, vbtn[i].y, vbtn[i].z);
		}
	}

	public void Awake(){
		vbtn = new Vector3[btn.Length];
		for (int i=0;i<btn.Length;i++){
			vbtn[i] = btn[i].transform.position;
		}
		ResizeGUI ();
	}

	public void Update(){
		if (Input.GetKeyDown(KeyCode.U)){
			ResizeGUI ();
		}
	}
}
