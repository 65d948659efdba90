/*
 * Holds an enemy's Transform and EagleScript, plus a used flag.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyPool : object
{
	public Transform enemyTransform;

	public EagleScript enemyScript;

	public bool used;
}
