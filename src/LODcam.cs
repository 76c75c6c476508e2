/*
 * Copies lodDistances into the main camera's per-layer cull distances every frame.
 */
using UnityEngine;

public class LODcam : MonoBehaviour {

	public float[] lodDistances = new float[32];
	
	void Start () {
	
	}
	

	void Update () {
		Camera.main.layerCullDistances = lodDistances;
	}
}
