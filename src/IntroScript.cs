/*
 * Waits for a finger on one of two Joystick3Djs pads. It records the choice in
 * GameJetScript.touchControls (false for the accel pad, true for the touch pad) and then loads
 * scene index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroScript : MonoBehaviour
{
	public GameObject accelPad;

	public Joystick3Djs acceltouchPad;

	public bool canAccel;

	public float canAccelTime;

	public GameObject touchPad;

	public Joystick3Djs touchtouchPad;

	public bool canTouchl;

	public float canTouchTime;

	public GameJetScript gameJetScript;

	public IntroScript()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (this.acceltouchPad.IsFingerDown())
		{
			this.gameJetScript.touchControls = false;
			Application.LoadLevel(1);
		}
		if (this.touchtouchPad.IsFingerDown())
		{
			this.gameJetScript.touchControls = true;
			Application.LoadLevel(1);
		}
	}
}
