/*
 * Drives the title screen and the in-game pause flow of one scene. Awake forces 60 fps and normal
 * time, hides the pause button, disables the eagle script and picks a depth for the pause button
 * from the screen size. It unlocks menu input 0.2 s later. Update reads the Jump button and
 * mouse-click raycasts, matched by the name of the hit object. Play runs GoToPlay and then
 * LetsPlay, which slide the menu away and enable the eagle and the touch controls, while pause,
 * resume and mainMenu change Time.timeScale and the pause panel's depth. Each side button clears
 * its own flag and a coroutine restores it, so repeat clicks in between are ignored.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlappyMainMenu : MonoBehaviour
{
    public GameObject touchControls;
    public Transform playGO;
    public Transform gui3Dicons;
    public FlappyGameManager flappyGameManagerScript;
    public Camera cam;
    Ray ray;
    RaycastHit rayCastHit;
    /// <summary>
    /// False until EnableMainMenu runs, and false again once GoToPlay starts; it gates Play, Jump
    /// and the side buttons but not the pause-panel buttons.
    /// </summary>
    bool canMainMenu;
    public Transform guiInGame;
    public GameObject guiModesGO;
    public GameObject pauseGO;
    public Transform leaderboardsIcon;
    public Transform achievementsIcon;
    public Transform optionIcon;
    public Transform reviewIcon;
    public Transform moreGamesIcon;
    bool canOptionsMenu;
    /// <summary>
    /// Each of these is cleared when its button is clicked and set again by that button's coroutine
    /// after its wait.
    /// </summary>
    bool canAppStore;
    bool canLeaderboards;
    bool canAchievements;
    bool canMoreGames;
    /// <summary>
    /// True while the pause panel is shown; resume and mainMenu act only when it is set, and pause
    /// acts only when it is clear.
    /// </summary>
    bool pauseMenu;
    public GameObject pauseMenuGO;
    public AudioClip buttonClick;
    public AudioSource musicAudioSource;
    /// <summary>
    /// Filled only by DefaultSoundVolumes, which appends to what the array already holds.
    /// </summary>
    public float[] defaultSoundVolumes;
    public float defaultMusicVolume;
    public GameObject rebelEagleGO;
    public FlappyEagleScript flappyEagleScript;
    public GameObject flappyEagleTableGO;
    public GameObject ScroolingForestGO;
    public GameObject cloudsGO;

    public virtual void Awake()
    {
        Application.targetFrameRate = 60;
        // Time.timeScale is global and survives a level load, so it is reset here.
        Time.timeScale = 1f;
        canMainMenu = false;
        pauseMenu = false;
        canAppStore = true;
        canLeaderboards = true;
        canAchievements = true;
        canMoreGames = true;
        pauseGO.SetActive(false);
        // The eagle stays inert until LetsPlay enables it.
        flappyEagleScript.enabled = false;
        flappyGameManagerScript = GameObject.Find("GameCenter").GetComponent(typeof(FlappyGameManager)) as FlappyGameManager;
        /////NEW FIXED WIDTH & HEIGHT//////
        var screenProportion = Screen.width * 1f / (Screen.height * 1f);
        // Rounding to two decimals lets the aspect tests catch sizes that are not listed. For
        // example, 1080x1920 gives 0.5625, which becomes 0.56. For 800x1280 the value is 62.5
        // before rounding, which Mathf.Round takes to the even 62, giving 0.62.
        var roundedScreenProportion = Mathf.Round(screenProportion * 100f) / 100f;
        // Each block below sets the pause button's depth for one family of screen sizes or aspect
        // ratios; a screen that matches none keeps the depth set in the scene.
        if (((((Screen.width == 240) && (Screen.height == 320)) || ((Screen.width == 480) && (Screen.height == 640))) || ((Screen.width == 768) && (Screen.height == 1024))) || (((Screen.width == 1152) && (Screen.height == 1536)) || (((Screen.width == 1536) && (Screen.height == 2048)) || (roundedScreenProportion == .75f))))
        {
            var pausePosition = pauseGO.transform.localPosition;
            pausePosition.z = 6.893198f;
            pauseGO.transform.localPosition = pausePosition;
        }
        if (((((Screen.width == 240) && (Screen.height == 400)) || ((Screen.width == 480) && (Screen.height == 800))) || ((Screen.width == 768) && (Screen.height == 1280))) || (((Screen.width == 1152) && (Screen.height == 1920)) || (((Screen.width == 1536) && (Screen.height == 2560)) || ((roundedScreenProportion == .6f) || (roundedScreenProportion == .6f)))))
        {
            var pausePosition = pauseGO.transform.localPosition;
            pausePosition.z = 5.546462f;
            pauseGO.transform.localPosition = pausePosition;
        }
        if ((((Screen.width == 240) && (Screen.height == 432)) || ((Screen.width == 480) && (Screen.height == 854))) || (((Screen.width == 1080) && (Screen.height == 1920)) || (roundedScreenProportion == .56f)))
        {
            var pausePosition = pauseGO.transform.localPosition;
            pausePosition.z = 4.933601f;
            pauseGO.transform.localPosition = pausePosition;
        }
        if ((((Screen.width == 800) && (Screen.height == 1280)) || ((Screen.width == 1200) && (Screen.height == 1920))) || (((Screen.width == 1600) && (Screen.height == 2560)) || ((roundedScreenProportion == .63f) || (roundedScreenProportion == .62f))))
        {
            var pausePosition = pauseGO.transform.localPosition;
            pausePosition.z = 5.729461f;
            pauseGO.transform.localPosition = pausePosition;
        }
        if (((Screen.width == 600) && (Screen.height == 1024)) || ((roundedScreenProportion == .58f) || (roundedScreenProportion == .59f)))
        {
            var pausePosition = pauseGO.transform.localPosition;
            pausePosition.z = 5.386373f;
            pauseGO.transform.localPosition = pausePosition;
        }
        // Menu input stays locked for the first 0.2 s.
        StartCoroutine(EnableMainMenu(0.2f));
    }

    public virtual void Start()
    {
    }

    public virtual IEnumerator EnableMainMenu(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        canMainMenu = true;
    }

    public virtual void Update()
    {
        // Jump starts play just like tapping Play, but only while canMainMenu is set; GoToPlay
        // clears it, so the press fires once.
        if (Input.GetButtonDown("Jump") && canMainMenu)
        {
            playGO.gameObject.animation.Play("buttonZoom");
            audio.PlayOneShot(buttonClick);
            GoToPlay();
        }
        if (Input.GetMouseButtonDown(0))
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            // Buttons are recognised by the hit object's name, so renaming a button object in the
            // scene disconnects it.
            if (Physics.Raycast(ray, out rayCastHit))
            {
                if ((canMainMenu))
                {
                    if ((rayCastHit.transform.name == "Play"))
                    {
                        playGO.gameObject.animation.Play("buttonZoom");
                        audio.PlayOneShot(buttonClick);
                        GoToPlay();
                    }
                    if ((rayCastHit.transform.name == "review") && canAppStore)
                    {
                        canAppStore = false;
                        audio.PlayOneShot(buttonClick);
                        reviewIcon.gameObject.animation.Play("buttonZoom");
                        StartCoroutine(LoadAppStore());
                    }
                    if ((rayCastHit.transform.name == "leaderboards") && canLeaderboards)
                    {
                        canLeaderboards = false;
                        audio.PlayOneShot(buttonClick);
                        leaderboardsIcon.gameObject.animation.Play("buttonZoom");
                        StartCoroutine(ShowLeaderboards());
                    }
                    if ((rayCastHit.transform.name == "achievements") && canAchievements)
                    {
                        canAchievements = false;
                        audio.PlayOneShot(buttonClick);
                        achievementsIcon.gameObject.animation.Play("buttonZoom");
                        StartCoroutine(ShowKamcord());
                    }
                    if ((rayCastHit.transform.name == "settings") && canMoreGames)
                    {
                        canMoreGames = false;
                        audio.PlayOneShot(buttonClick);
                        moreGamesIcon.gameObject.animation.Play("buttonZoom");
                        StartCoroutine(ShowMoreGames());
                    }
                }
                // The pause, mainMenu and resume checks sit outside the canMainMenu test, so they
                // work during play; the else chain handles at most one of them per click.
                if ((rayCastHit.transform.name == "pause"))
                {
                    if ((!pauseMenu))
                    {
                        touchControls.SetActive(false);
                        pauseMenu = true;
                        var pauseMenuPosition = pauseMenuGO.transform.localPosition;
                        // z = 0 brings the pause panel forward; UnPauseGame pushes it back to z =
                        // 100.
                        pauseMenuPosition.z = 0;
                        pauseMenuGO.transform.localPosition = pauseMenuPosition;
                        PauseGame();
                    }
                }
                else
                {
                    if ((rayCastHit.transform.name == "mainMenu"))
                    {
                        if ((pauseMenu))
                        {
                            Time.timeScale = 1f;
                            pauseMenu = false;
                            rayCastHit.transform.gameObject.animation.Play("buttonZoom");
                            // The code marks that a game was played and shows a Chartboost
                            // interstitial. It then fades out and reloads the current scene by
                            // name, so this menu starts over from Awake.
                            flappyGameManagerScript.isPlayedOneGameForKamcord = true;
                            Chartboost.CBBinding.showInterstitial(null);
                            flappyGameManagerScript.FadeToBlack();
                            var levelName = Application.loadedLevelName;
                            Application.LoadLevel(levelName);
                        }
                    }
                    else
                    {
                        if ((rayCastHit.transform.name == "resume"))
                        {
                            if ((pauseMenu))
                            {
                                rayCastHit.transform.gameObject.animation.Play("buttonZoom");
                                UnPauseGame();
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void PauseGame()
    {
        audio.PlayOneShot(buttonClick);
        // With a time scale of 0, Time.deltaTime is 0, so the scrolling scripts stop and
        // WaitForSeconds coroutines stall until UnPauseGame restores the scale.
        Time.timeScale = 0f;
    }

    public virtual void UnPauseGame()
    {
        pauseMenu = false;
        Time.timeScale = 1f;
        audio.PlayOneShot(buttonClick);
        var pauseMenuPosition = pauseMenuGO.transform.localPosition;
        pauseMenuPosition.z = 100;
        pauseMenuGO.transform.localPosition = pauseMenuPosition;
        touchControls.SetActive(true);
    }

    /// <summary>
    /// Opens the store page at once and re-arms the review button 0.3 s later.
    /// </summary>
    public virtual IEnumerator LoadAppStore()
    {
        Application.OpenURL("market://details?id=com.cymeza.FlappyEagleRun");
        yield return new WaitForSeconds(.3f);
        canAppStore = true;
    }

    /// <summary>
    /// Opens an external page after 0.05 s and re-arms the leaderboards button 0.2 s later.
    /// </summary>
    public virtual IEnumerator ShowLeaderboards()
    {
        yield return new WaitForSeconds(.05f);
        Application.OpenURL("https://www.facebook.com/pages/Example-Page/000000000000000");
        yield return new WaitForSeconds(.2f);
        canLeaderboards = true;
    }

    /// <summary>
    /// Only re-arms the achievements button after 0.2 s.
    /// </summary>
    public virtual IEnumerator ShowKamcord()
    {
        yield return new WaitForSeconds(.2f);
        canAchievements = true;
    }

    /// <summary>
    /// Handles clicks on the object named settings: it opens the Chartboost more-apps view after
    /// 0.05 s and re-arms after another 0.2 s.
    /// </summary>
    public virtual IEnumerator ShowMoreGames()
    {
        yield return new WaitForSeconds(.05f);
        Chartboost.CBBinding.showMoreApps();
        yield return new WaitForSeconds(.2f);
        canMoreGames = true;
    }

    public virtual void GoToPlay()
    {
        // Cleared first, so a second Play click or Jump press during LetsPlay's 0.15 s wait cannot
        // start it twice.
        canMainMenu = false;
        flappyEagleTableGO.animation.Play("FlappyTableLEFT");
        StartCoroutine(LetsPlay());
    }

    /// <summary>
    /// Switches from menu to gameplay in timed steps. After 0.15 s it enables the eagle script and
    /// touch controls, resets the score to 0 and starts the first Taped flap. It then shifts the
    /// Play button and the icon row 100 units right and shows the pause button. After another 0.6 s
    /// the scrolling forest and the clouds start.
    /// </summary>
    public virtual IEnumerator LetsPlay()
    {
        guiModesGO.animation.Play("GUImodesAnim1");
        yield return new WaitForSeconds(.15f);
        touchControls.SetActive(true);
        flappyEagleScript.enabled = true;
        flappyEagleScript.Score(0);
        StartCoroutine(flappyEagleScript.Taped());
        var playPosition = playGO.position;
        playPosition.x = playPosition.x + 100;
        playGO.position = playPosition;
        pauseGO.SetActive(true);
        var iconsPosition = gui3Dicons.position;
        iconsPosition.x = iconsPosition.x + 100;
        gui3Dicons.position = iconsPosition;
        yield return new WaitForSeconds(.6f);
        ScroolingForestGO.SetActive(true);
        cloudsGO.animation.Play("clouds animacija2");
    }

    /// <summary>
    /// Reads the volume of every AudioSource in the scene and appends those volumes to
    /// defaultSoundVolumes, so a second call leaves both sets in the array; it also records the
    /// music source's volume.
    /// </summary>
    private void DefaultSoundVolumes()
    {
        var sounds = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        var volumes = new float[sounds.Length];
        for (var i = 0; i < sounds.Length; i++)
        {
            volumes[i] = sounds[i].volume;
        }
        defaultSoundVolumes = (float[]) Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(float), defaultSoundVolumes, volumes);
        defaultMusicVolume = musicAudioSource.volume;
    }

    public virtual void Main()
    {
    }
}
