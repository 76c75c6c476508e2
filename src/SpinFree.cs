/*
 * Rotates this object, or its parent when spinParent is set, about the up axis by speed times
 * direction degrees per second of scaled time.
 */
using UnityEngine;

public class SpinFree : MonoBehaviour {

	[Tooltip("Spin: Yes or No")]
	public bool spin;
	public float speed = 10.0f;

	[Tooltip("Spin the parent object instead of the object this script is attached to")]
	public bool spinParent;

	[HideInInspector]
	public bool clockwise  = true;

	[HideInInspector]
	public float direction = 1.0f;

	[HideInInspector]
	public float directionChangeSpeed = 2.0f;  // This value gradually changes the speed of the spin. 

	void Update () {
		// A direction below 1 climbs back toward 1 at a rate of 2/directionChangeSpeed per second.
		// With the default of 2, it rises by 1 each second, so going from -1 to 1 takes two
		// seconds.
		if (direction < 1.0f) {
			direction += Time.deltaTime / (directionChangeSpeed / 2.0f);
		}

		if (spin) {
			// Negating the axis reverses the turn.
			if (clockwise) {
				if (spinParent) {
					transform.parent.transform.Rotate(Vector3.up, speed * direction * Time.deltaTime);	
				} else {
					transform.Rotate(Vector3.up, speed * direction * Time.deltaTime);
				}
			} else {
				if (spinParent) {
					transform.parent.transform.Rotate(-Vector3.up, speed * direction * Time.deltaTime);	
				} else {
					transform.Rotate(-Vector3.up, speed * direction * Time.deltaTime);
				}
			}
		}

	}

}
