/*
 * On Awake, turns every vertex of this object's mesh 180 degrees about the Y axis and recalculates
 * normals, flipping the model in place.
 */
using UnityEngine;

public class RotatePivot180 : MonoBehaviour {

	Quaternion Rotation;


	void Awake () {

		Rotation = Quaternion.AngleAxis(180.0f, Vector3.up);
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		for(int i = 0;i < vertices.Length;i++)
		{
			vertices[i] = Rotation * vertices[i];
		
			mesh.vertices = vertices;
			mesh.RecalculateNormals();
		}
	}
	
	

}
