/*
 * Persists across scene loads, resets the time scale, caps the frame rate at 60, and holds the
 * chosen control mode in touchControls.
 */
using System;
using UnityEngine;

[Serializable]
public class GameJetScript : MonoBehaviour
{
	public bool touchControls;

	public GameJetScript()
	{
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
		Time.timeScale = 1f;
		Application.targetFrameRate = 60;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
