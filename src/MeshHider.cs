/*
 * Turns an assigned MeshRenderer on or off, and does nothing when none is assigned.
 */
using UnityEngine;

public class MeshHider : MonoBehaviour {

	public MeshRenderer mesh;

	public void HideMesh () {
		if (mesh)
		mesh.enabled = false;
	}
	
	public void ShowMesh () {
		if (mesh)
		mesh.enabled = true;
	}
}
