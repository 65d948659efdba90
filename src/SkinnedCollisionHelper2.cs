using UnityEngine;

/// <summary>
/// The second track segment's helper; GameControl looks it up by its own type.
/// </summary>
[System.Serializable]
public class SkinnedCollisionHelper2 : SkinnedCollisionHelper {
	
	public virtual void  UpdateCollisionMesh2 (){
		UpdateCollisionMesh();
	}
}
