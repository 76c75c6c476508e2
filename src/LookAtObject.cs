/*
 * Turns this object every frame to face the LookingObject transform.
 */
using UnityEngine;

public class LookAtObject : MonoBehaviour {


	public Transform LookingObject;

	void Start () {
	
	}
	

	void Update () {
		transform.LookAt(LookingObject);
	}
}
