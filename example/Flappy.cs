// The flappy levels: 0 the intro, 1 the main level. The camera sees x from -3 to 3 and y from -5
// to 5; the menu's buttons sit apart in front of the play field, at z -8.
using UnityEngine;
using static Levels;

public static class Flappy
{
    /// <summary>
    /// The fade object is placed at y = 100 and z = -9, far above the y range from -5 to 5 that the
    /// main level's camera shows.
    /// </summary>
    public static void IntroLevel()
    {
        var gameManager = New("GameCenter").AddComponent<FlappyGameManager>();
        GameObject fade = New("FadeToBlack", 0, 100, -9);
        // The game manager and the fade script are handed the same transform, so both move one
        // object.
        gameManager.fadeToBlackGO = fade.transform;
        var fadeInFadeOut = fade.AddComponent<FadeInFadeOut>();
        fadeInFadeOut.thisTransform = fade.transform;
        // The material is a new, empty Material; none of its properties are set here.
        fadeInFadeOut.thisMaterial = new Material();
        // IntroScreen is given the manager directly rather than looking it up.
        New("Intro").AddComponent<IntroScreen>().gameManager = gameManager;
    }

    public static void MainLevel()
    {
        // The MainCamera tag makes this Camera.main, whose WorldToScreenPoint the host's `touch
        // NAME` uses to turn an object into a screen point.
        GameObject mainCamera = New("Main Camera", 0, 0, -10, tag: "MainCamera");
        var camera = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<Animation>();

        // The player starts at x = -2.5, near the left edge of the x range from -3 to 3.
        GameObject player = New("Player", -2.5f, 0, 0, tag: "Player");
        player.AddComponent<Animation>();
        player.AddComponent<AudioSource>();
        Box(player, 0.8f, 0.8f, 1, true);
        var eagle = player.AddComponent<FlappyEagleScript>();
        // Both pow effects are parked at x = 100, outside the view, until a script moves them.
        eagle.cartoonPow = Animated("CartoonPow", 100, 0, -3).transform;
        eagle.cartoonPowFish = Animated("CartoonPowFish", 100, 0, -3).transform;
        // Score sits at y 4, ScoreName at y 3.4 and FinalScore at y 1, all at z -1.
        eagle.scoreTextMesh = Text("Score", 0, 4);
        eagle.scoreNameTextMesh = Text("ScoreName", 0, 3.4f);
        eagle.scoreTextFinalMesh = Text("FinalScore", 0, 1);
        // finalScoreTextGO is the same object that carries scoreTextFinalMesh.
        eagle.finalScoreTextGO = eagle.scoreTextFinalMesh.gameObject;
        eagle.gameOverTableGO = Animated("GameOverTable", 0, 1, -1);
        eagle.mainCameraGO = mainCamera;
        eagle.eagleClip = Clip("eagle");
        eagle.wingSwosh = Clip("wingSwosh");
        eagle.forestKick = Clip("forestKick");
        eagle.forestKick2 = Clip("forestKick2");
        eagle.floorKick = Clip("floorKick");
        eagle.cartoonBoing = Clip("cartoonBoing");
        eagle.onePoint = Clip("onePoint");
        eagle.fishFivePoint = Clip("fishFivePoint");

        // The floor's centre at y -6 with height 1 gives a top edge at y -5.5, just below the
        // view's bottom at y -5.
        GameObject floor = New("Floor", 0, -6, 0, tag: "Floor");
        Box(floor, 20, 1, 1, true);
        var scrolingFloor = floor.AddComponent<ScrolingFloor>();
        // The wall markers are local to the floor: WallLEFT1 and its start sit at the floor's
        // origin, WallLEFT2 and its start 10 lower, and WallLEFT2End at (-1, 10), which is world
        // (-1, 4).
        scrolingFloor.wallLeft1 = New("WallLEFT1", parent: floor).transform;
        scrolingFloor.wallLeft2 = New("WallLEFT2", 0, -10, 0, floor).transform;
        scrolingFloor.wallLeft1StartPos = New("WallLEFT1Start", parent: floor).transform;
        scrolingFloor.wallLeft2StartPos = New("WallLEFT2Start", 0, -10, 0, floor).transform;
        scrolingFloor.wallLeft2EndPos = New("WallLEFT2End", -1, 10, 0, floor).transform;
        eagle.scrolingFloorGO = floor;

        // Each obstacle leaves a gap 4 high around its y.
        GameObject forest = New("FlappyForest");
        var scrolingForest = forest.AddComponent<ScrolingForest>();
        Transform[] obstacles = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Obstacles start at x 6, 11, 16 and 21. Top is centred at y 12 with height 20, so it
            // spans y 2 to 22, and Bottom spans y -22 to -2; both carry the Forest tag.
            GameObject obstacle = Animated("FlappyForest" + (i + 1), 6 + 5 * i, 0, 0, forest);
            Box(New("Top", 0, 12, 0, obstacle, "Forest"), 1, 20, 1, true);
            Box(New("Bottom", 0, -12, 0, obstacle, "Forest"), 1, 20, 1, true);
            obstacles[i] = obstacle.transform;
        }
        scrolingForest.flappyForest1 = obstacles[0];
        scrolingForest.flappyForest2 = obstacles[1];
        scrolingForest.flappyForest3 = obstacles[2];
        scrolingForest.flappyForest4 = obstacles[3];
        // The start marker is at x 12 and the end marker at x -8, both local to the forest.
        scrolingForest.flappyForestStart = New("FlappyForestStart", 12, 0, 0, forest).transform;
        scrolingForest.flappyForestEnd = New("FlappyForestEnd", -8, 0, 0, forest).transform;
        // The fish starts at (100, -10), out of view, tagged PickUp, with a 1-unit trigger box.
        GameObject fish = Animated("FlappyBaloonFish", 100, -10, 0, forest, "PickUp");
        Box(fish, 1, 1, 1, true);
        fish.AddComponent<BaloonTriger>().isFish = true;
        scrolingForest.flappyBaloonFish = fish.transform;
        scrolingForest.playerTransform = player.transform;
        scrolingForest.flappyEagleScript = eagle;
        // GameObject.Find skips inactive objects, so while the forest is inactive a `touch` by
        // name finds none of its children.
        forest.SetActive(false);
        eagle.scrolingForestGO = forest;

        GameObject mountains = New("MountainPlane", 0, 0, 5);
        var mountainPlane = mountains.AddComponent<MountainPlane>();
        mountainPlane.mountainPlain1 = New("mountainsplane1", parent: mountains).transform;
        // The second mountain plane sits 30.69198 to the right of the first.
        mountainPlane.mountainPlain2 = New("mountainsplane2", 30.69198f, 0, 0, mountains).transform;
        eagle.mountainPlane = mountainPlane;

        GameObject menuObject = New("Menu");
        menuObject.AddComponent<AudioSource>();
        var musicAudioSource = New("Music").AddComponent<AudioSource>();
        // The GUI plane at z -8 lies between the camera at z -10 and the play field at z 0.
        GameObject gui = New("GUI", 0, 0, -8);
        GameObject icons = New("Icons", parent: gui);
        // PauseMenu is offset 100 along z from the GUI, so it lies at world z 92.
        GameObject pauseMenu = New("PauseMenu", 0, 0, 100, gui);
        // No field holds the mainMenu or resume buttons; they can be reached only through the
        // hierarchy or by name.
        Button("mainMenu", -1.5f, 2, pauseMenu);
        Button("resume", 1.5f, 2, pauseMenu);
        GameObject touchControls = New("TouchControls");
        touchControls.AddComponent<FlappyTouchControls>().flappyEagleScript = eagle;
        // The touch controls start inactive; the menu holds them through its touchControls field.
        touchControls.SetActive(false);

        var menu = menuObject.AddComponent<FlappyMainMenu>();
        menu.touchControls = touchControls;
        menu.playGO = Button("Play", 0, 0, gui).transform;
        menu.gui3Dicons = icons.transform;
        menu.cam = camera;
        menu.guiInGame = gui.transform;
        menu.guiModesGO = Animated("GUImodes", 0, 0, 0, gui);
        // The pause button sits at (2.4, 4.3), in the top right corner of the view.
        menu.pauseGO = Button("pause", 2.4f, 4.3f, gui);
        // The icons form a row at y -2.5, at x -2, -0.7, 0.7 and 2, each 1.3 apart.
        menu.reviewIcon = Button("review", -2, -2.5f, icons).transform;
        menu.leaderboardsIcon = Button("leaderboards", -0.7f, -2.5f, icons).transform;
        menu.achievementsIcon = Button("achievements", 0.7f, -2.5f, icons).transform;
        menu.moreGamesIcon = Button("settings", 2, -2.5f, icons).transform;
        // optionIcon and moreGamesIcon point to the same settings button.
        menu.optionIcon = menu.moreGamesIcon;
        menu.pauseMenuGO = pauseMenu;
        menu.buttonClick = Clip("buttonClick");
        menu.musicAudioSource = musicAudioSource;
        // The default sound volumes array is empty.
        menu.defaultSoundVolumes = new float[0];
        menu.defaultMusicVolume = 1;
        menu.rebelEagleGO = player;
        menu.flappyEagleScript = eagle;
        menu.flappyEagleTableGO = Animated("FlappyEagleTable", 0, 2, 0, gui);
        menu.ScroolingForestGO = forest;
        // The clouds at z 6 lie just behind the mountains at z 5.
        menu.cloudsGO = Animated("Clouds", 0, 3, 6);
    }

    /// <summary>
    /// A button is an animated object with a 1×1 box collider that is not a trigger, placed at z 0
    /// relative to its parent.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject parent)
    {
        GameObject button = Animated(name, x, y, 0, parent);
        Box(button, 1, 1);
        return button;
    }

    static TextMesh Text(string name, float x, float y)
    {
        // The text object has no parent and sits at z -1. Program's screen line lists every active
        // TextMesh, including these.
        return Animated(name, x, y, -1).AddComponent<TextMesh>();
    }
}
