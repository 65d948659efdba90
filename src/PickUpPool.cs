/*
 * Holds a pickup layout's Transform, its pickups' transforms, their default X and Y values,
 * trigger scripts, and a used flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PickUpPool : object
{
	public Transform pickUpLayoutTransform;

	public Transform[] pickUpsTransform;

	public float[] pickUpsTransformXDefault;

	public float[] pickUpsTransformYDefault;

	public JetPickupTrigger[] pickUpScript;

	public bool used;
}
