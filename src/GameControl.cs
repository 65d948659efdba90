/*
 * Poses two track prefabs, STAZA1prefab and STAZA2prefab, in Awake. Each track is frozen at a
 * random frame of its "idle" animation, on both its base mesh and its TOP mesh. The matching
 * SkinnedCollisionHelper or SkinnedCollisionHelper2 is then asked to update the collision mesh.
 * Track 2 is placed at track 1's End marker, so InstantiateStaza1 has to run first.
 */
using System;
using UnityEngine;

[Serializable]
public class GameControl : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds added to Time.time to set updateMeshTime; the constructor sets it to 0.1.
	/// </summary>
	public float updateMeshTimeSacekaj;

	public float updateMeshTime;

	public GameObject staza;

	public GameObject stazaTop;

	public GameObject staza2;

	public GameObject stazaTop2;

	public Transform stazaInstantiate1;

	public Transform stazaInstantiate2;

	public Transform staza1InstantiatePos;

	public Transform staza2InstantiatePos;

	public SkinnedCollisionHelper skinnedCollisionScripta;

	public SkinnedCollisionHelper2 skinnedCollisionScripta2;

	public bool meshCollisionUpdate;

	public GameControl()
	{
		this.updateMeshTimeSacekaj = 0.1f;
		this.meshCollisionUpdate = true;
	}

	public virtual void Awake()
	{
		// The order matters. With firstTime true, track 1 keeps its scene position, and
		// InstantiateStaza2 then moves track 2 to track 1's End marker.
		this.InstantiateStaza1(true);
		this.InstantiateStaza2();
	}

	public virtual void Start()
	{
		Application.targetFrameRate = 60;
	}

	public virtual void InstantiateStaza1(bool firstTime)
	{
		// With firstTime false, track 1's root moves to track 2's End marker, so the two tracks
		// leapfrog each other.
		this.staza1InstantiatePos = (Transform)GameObject.Find("STAZA2prefab/3D Cinema terrain 10 animation/End").GetComponent(typeof(Transform));
		if (!firstTime)
		{
			this.stazaInstantiate1.position = this.staza1InstantiatePos.position;
		}
		// The int overload of Random.Range excludes its max, so poseTime is 15 to 24. The same
		// value poses both the base and TOP meshes so they match.
		int poseTime = UnityEngine.Random.Range(15, 25);
		this.staza = GameObject.Find("STAZA1prefab/3D Cinema terrain 10 animation");
		this.stazaTop = GameObject.Find("STAZA1prefab/3D Cinema terrain 10 animationTOP");
		this.updateMeshTime = Time.time + this.updateMeshTimeSacekaj;
		// The clip is enabled at full weight, given the pose time and zero speed, and then Sample
		// applies that single pose at once. Disabling it afterwards keeps the clip from driving
		// the mesh on later frames.
		this.staza.animation["idle"].enabled = true;
		this.staza.animation["idle"].weight = 1f;
		this.staza.animation["idle"].time = poseTime;
		this.staza.animation["idle"].speed = 0f;
		this.staza.animation.Sample();
		this.staza.animation["idle"].enabled = false;
		this.stazaTop.animation["idle"].enabled = true;
		this.stazaTop.animation["idle"].weight = 1f;
		this.stazaTop.animation["idle"].time = poseTime;
		this.stazaTop.animation["idle"].speed = 0f;
		this.stazaTop.animation.Sample();
		this.stazaTop.animation["idle"].enabled = false;
		// Fetched after sampling, so the collision update below works on the posed TOP mesh.
		this.skinnedCollisionScripta = (SkinnedCollisionHelper)this.stazaTop.GetComponentInChildren(typeof(SkinnedCollisionHelper));
		this.UpdateMeshCollider1();
	}

	public virtual void InstantiateStaza2()
	{
		this.staza2InstantiatePos = (Transform)GameObject.Find("STAZA1prefab/3D Cinema terrain 10 animation/End").GetComponent(typeof(Transform));
		this.stazaInstantiate2.position = this.staza2InstantiatePos.position;
		this.staza2 = GameObject.Find("STAZA2prefab/3D Cinema terrain 10 animation");
		this.stazaTop2 = GameObject.Find("STAZA2prefab/3D Cinema terrain 10 animationTOP");
		// Drawn separately, so track 2's pose is independent of track 1's.
		int poseTime = UnityEngine.Random.Range(15, 25);
		this.updateMeshTime = Time.time + this.updateMeshTimeSacekaj;
		this.staza2.animation["idle"].enabled = true;
		this.staza2.animation["idle"].weight = 1f;
		this.staza2.animation["idle"].time = poseTime;
		this.staza2.animation["idle"].speed = 0f;
		this.staza2.animation.Sample();
		this.staza2.animation["idle"].enabled = false;
		this.stazaTop2.animation["idle"].enabled = true;
		this.stazaTop2.animation["idle"].weight = 1f;
		this.stazaTop2.animation["idle"].time = poseTime;
		this.stazaTop2.animation["idle"].speed = 0f;
		this.stazaTop2.animation.Sample();
		this.stazaTop2.animation["idle"].enabled = false;
		this.skinnedCollisionScripta2 = (SkinnedCollisionHelper2)this.stazaTop2.GetComponentInChildren(typeof(SkinnedCollisionHelper2));
		this.UpdateMeshCollider2();
	}

	public virtual void UpdateMeshCollider1()
	{
		this.skinnedCollisionScripta.UpdateCollisionMesh();
	}

	public virtual void UpdateMeshCollider2()
	{
		this.skinnedCollisionScripta2.UpdateCollisionMesh2();
	}

	public virtual void Update()
	{
		// Once updateMeshTime has passed, it is pushed another updateMeshTimeSacekaj ahead.
		if (this.meshCollisionUpdate && (!(Time.time <= this.updateMeshTime)))
		{
			this.updateMeshTime = Time.time + this.updateMeshTimeSacekaj;
		}
	}
}
