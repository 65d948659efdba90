/*
 * Shows the intro scene briefly and then moves on. Awake caps the frame rate, records the current
 * scene name, finds the GameCenter object's FlappyGameManager and starts LoadMainLevel.
 * LoadMainLevel waits 0.8 s, fades to black, waits 0.2 s more and loads scene index 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroScreen : MonoBehaviour
{
    public string introLevel;
    public string loadedLevel;
    public FlappyGameManager gameManager;

    public virtual void Awake()
    {
        Application.targetFrameRate = 60;
        introLevel = Application.loadedLevelName;
        gameManager = GameObject.Find("GameCenter").GetComponent(typeof(FlappyGameManager)) as FlappyGameManager;
        StartCoroutine(LoadMainLevel());
    }

    public virtual void Start()
    {
    }

    private IEnumerator LoadMainLevel()
    {
        yield return new WaitForSeconds(.8f);
        gameManager.FadeToBlack();
        yield return new WaitForSeconds(.2f);
        Application.LoadLevel(1);
    }

    public virtual void Main()
    {
    }
}
