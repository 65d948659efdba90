/*
 * Holds a special pickup's Transform, its default X values, and a used flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PickUpSpecialPool : object
{
	public Transform pickUpSpecialTransform;

	public float[] pickUpsTransformXDefault;

	public bool used;
}
