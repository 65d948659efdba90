using UnityEngine;

[System.Serializable]
public class SkinnedCollisionHelper : MonoBehaviour {
	
	/// <summary>
	/// Bakes the skinned mesh in its current pose into a new mesh for the MeshCollider, so the
	/// collision follows the pose just sampled.
	/// </summary>
	public virtual void  UpdateCollisionMesh (){
		SkinnedMeshRenderer skinnedMeshRenderer = GetComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		MeshCollider meshCollider = GetComponent(typeof(MeshCollider)) as MeshCollider;
		Mesh bakedMesh = new Mesh();
		skinnedMeshRenderer.BakeMesh(bakedMesh);
		meshCollider.sharedMesh = bakedMesh;
	}
}
