/*
 * Plays the bird game with clicks, taps, the Space and Escape keys and timed runs, checking the
 * intro fade, the menu, flapping, the scrolling scenery, scoring, pausing, game over and the ad
 * counts. Menu waits 1.3 seconds. That covers the 1.05 seconds F1 allows for the main level to
 * load, plus the 0.2 seconds in which the menu ignores taps. PlayGame then clicks Play. Flaps
 * counts the wing sounds the eagle's audio has played. Ad tests take the interstitial counter as a
 * baseline first and compare against it.
 */
using System.Linq;
using Chartboost;
using UnityEngine;
using Xunit;

public class FlappyTests : Play
{
    FlappyEagleScript eagle;
    Transform bird;

    // Launches the game and waits on the main level until the menu takes taps.
    void Menu()
    {
        Levels.Start("flappy");
        Engine.Run(1.3f);
        eagle = Get<FlappyEagleScript>("Player");
        bird = eagle.transform;
    }

    // Play, once the first flap is over.
    void PlayGame()
    {
        Menu();
        Engine.Click(At("Play"));
        Engine.Run(0.35f);
    }

    int Flaps()
    {
        return eagle.audio.played.Count(p => p.clip == eagle.wingSwosh);
    }

    // The bird's angle around z, negative when it points down.
    float Tilt()
    {
        // For example, 350 gives 530 % 360 - 180 = -10, so 0 to 360 maps to -180 to 180.
        return (bird.rotation.eulerAngles.z + 180) % 360 - 180;
    }

    static void Back()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Release(KeyCode.Escape);
    }

    [Fact]
    public void F1_TheIntroFadesAfterPoint8SecondsAndLoadsTheMainLevel()
    {
        Levels.Start("flappy");
        var manager = Get<FlappyGameManager>("GameCenter");
        // The fade must switch on between 0.75 and 0.85 seconds, while level 0 is still loaded. By
        // 1.05 seconds the main level must be up with the same manager object.
        Engine.Run(0.75f);
        Assert.False(manager.fadeToBlackGO.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.True(manager.fadeToBlackGO.gameObject.activeSelf);
        Assert.True(Get<FadeInFadeOut>("FadeToBlack").thisMaterial.GetColor("_TintColor").a > 0);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Same(manager, Get<FlappyGameManager>("GameCenter"));
    }

    [Fact]
    public void F2_LaunchesAndTheHighScoreComeFromPlayerPrefsWithAnAdWhenMoreThanOneLaunchPassed()
    {
        PlayerPrefs.SetInt("GameHiScore", 7);
        int ads = CBBinding.interstitialsShown;
        for (int launch = 1; launch <= 4; launch++)
        {
            Levels.Start("flappy");
            Engine.Frame();
            Assert.Equal(launch, PlayerPrefs.GetInt("numberOfGameStarts"));
            // Integer division gives 0, 1, 1, 2 for launches 1 to 4, so an interstitial is
            // expected only on the second and fourth launches.
            Assert.Equal(ads + launch / 2, CBBinding.interstitialsShown);
        }
        Assert.Equal(7, Get<FlappyGameManager>("GameCenter").gameHiScore);
        Engine.Run(1.1f);
        Assert.Equal("7", Get<TextMesh>("Score").text);
    }

    [Fact]
    public void F3_PlayTurnsTheBirdAndTouchOnFlapsAndMovesTheMenuAwayThenStartsTheForest()
    {
        Menu();
        Engine.Click(At("Play"));
        // The eagle stays disabled right after the click. At 0.15 seconds it must fly with one
        // flap, and the menu buttons must sit near x 100 and 98. The forest appears only within a
        // further 0.6 seconds.
        Assert.False(eagle.enabled);
        Engine.Run(0.15f);
        Assert.True(eagle.enabled && eagle.taped && Find("TouchControls") && Find("pause"));
        Assert.Equal(1, Flaps());
        Assert.Equal("0", eagle.scoreTextMesh.text);
        Assert.Equal(100, Find("Play").transform.position.x, 1);
        Assert.Equal(98, Find("review").transform.position.x, 1);
        Assert.Null(Find("FlappyForest"));
        Engine.Run(0.6f);
        Assert.NotNull(Find("FlappyForest"));
    }

    [Fact]
    public void F4_MenuLinksOpenTheirPagesOnceUntilReArmed()
    {
        Menu();
        int moreApps = CBBinding.moreAppsShown;
        string printed = Printed(() =>
        {
            Engine.Click(At("review"));
            Engine.Click(At("review"));
            Engine.Click(At("leaderboards"));
            Engine.Click(At("settings"));
            Engine.Click(At("achievements"));
            Engine.Run(0.3f);
            Engine.Click(At("review"));
        });
        // Splitting on the link and subtracting one counts how often it appears. Two quick review
        // clicks open it once, and a click 0.3 seconds later opens it again.
        Assert.Equal(2, printed.Split("OpenURL market://details?id=com.cymeza.FlappyEagleRun").Length - 1);
        Assert.Contains("OpenURL https://www.facebook.com/pages/", printed);
        Assert.Equal(moreApps + 1, CBBinding.moreAppsShown);
        Assert.Equal(5, Get<AudioSource>("Menu").played.Count);
    }

    [Fact]
    public void F5_PauseHoldsTimeAndCoroutinesResumeGoesOnAndMainMenuReloads()
    {
        Menu();
        Engine.Click(At("Play"));
        Engine.Run(0.3f);
        Engine.Click(At("pause"));
        Vector3 held = bird.position;
        // With time scale 0, two seconds must leave the bird where it was, with the pause menu at
        // z 0. Resuming must restore scale 1 and return the menu to z 100.
        Engine.Run(2);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Find("PauseMenu").transform.localPosition.z);
        Assert.Null(Find("TouchControls"));
        Assert.Null(Find("FlappyForest"));
        Assert.Equal(held, bird.position);

        Engine.Click(At("resume"));
        Engine.Run(0.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, Find("PauseMenu").transform.localPosition.z);
        Assert.True(Find("TouchControls") && Find("FlappyForest"));

        int ads = CBBinding.interstitialsShown;
        Engine.Click(At("pause"));
        // Main menu from pause must show one interstitial, start the fade and reload, which gives
        // a new eagle with Play back at x 0.
        Engine.Click(At("mainMenu"));
        Assert.Equal(ads + 1, CBBinding.interstitialsShown);
        Assert.True(Get<FlappyGameManager>("GameCenter").fadeToBlackGO.gameObject.activeSelf);
        Assert.NotSame(eagle, Get<FlappyEagleScript>("Player"));
        Assert.Equal(0, Find("Play").transform.position.x);
    }

    [Fact]
    public void F6_ATapFlapsForPoint15SecondsThenTheBirdFallsTiltingDown()
    {
        PlayGame();
        // A tap must lift the bird within 0.1 seconds with a second flap sound. By 0.2 seconds the
        // flap ends, the bird falls each frame and Tilt keeps dropping.
        Engine.Touch(new Vector2(240, 100));
        float y = bird.position.y;
        Engine.Run(0.1f);
        Assert.True(eagle.taped && bird.position.y > y);
        Assert.Equal(2, Flaps());
        Engine.Run(0.1f);
        y = bird.position.y;
        Engine.Frame();
        Assert.False(eagle.taped);
        Assert.True(bird.position.y < y);
        float tilt = Tilt();
        Engine.Run(0.2f);
        Assert.True(Tilt() < tilt);
    }

    [Fact]
    public void F7_ObstaclesScrollWrapAndScoreOncePerPassAndTheFishScoresFive()
    {
        PlayGame();
        bird.position = new Vector3(-50, 0, 0);
        Engine.Run(0.45f);
        var forest = Get<ScrolingForest>("FlappyForest");
        float x = forest.flappyForest1.position.x;
        Engine.Run(1);
        // Seven units a second of scroll: after two full passes the temporary count is -1, the
        // fourth obstacle sits at x 12 with y -1, 0 or 1, and the score is 5.
        Assert.Equal(x - 7, forest.flappyForest1.position.x, 1);
        RunUntil(() => forest.totalNmbOfFoorForestsPassed == 2);
        Assert.Equal(-1, forest.nmbOfFoorForestsPassedTmp);
        Assert.Equal(12, forest.flappyForest4.position.x, 1);
        Assert.Contains(forest.flappyForest4.position.y, new float[] { -1, 0, 1 });
        Assert.InRange(forest.flappyBaloonFish.position.x, 1.9f, 8);
        Assert.Equal(5, eagle.gameScore);

        // With the forest script disabled, the fish must still move left and up. Placed on the
        // bird, it must add 5 and end past x 90.
        forest.enabled = false;
        Vector3 fish = forest.flappyBaloonFish.position;
        Engine.Frame();
        Assert.True(forest.flappyBaloonFish.position.x < fish.x && forest.flappyBaloonFish.position.y > fish.y);
        forest.flappyBaloonFish.position = bird.position;
        Engine.Run(0.6f);
        Assert.True(forest.flappyBaloonFish.position.x > 90);
        Assert.Equal(10, eagle.gameScore);
    }

    [Fact]
    public void F8_HittingAnObstacleSaysOupsStopsTheSceneryAndDropsTheBird()
    {
        PlayGame();
        Engine.Run(0.45f);
        // An obstacle placed 12 below the bird must kill it at once and stop the floor, forest and
        // mountain scripts, while the bird keeps falling.
        Get<ScrolingForest>("FlappyForest").flappyForest1.position = bird.position - new Vector3(0, 12, 0);
        Engine.Frame();
        Assert.True(eagle.isDead);
        Assert.Equal("Oups!", eagle.scoreTextMesh.text);
        Assert.False(Get<ScrolingFloor>("Floor").enabled || Get<ScrolingForest>("FlappyForest").enabled || Get<MountainPlane>("MountainPlane").enabled);
        float y = bird.position.y;
        Engine.Frame();
        Assert.True(bird.position.y < y);
    }

    [Fact]
    public void F9_TheFloorEndsTheGameShowsTheScoresSavesANewHighAndReloads()
    {
        PlayerPrefs.SetInt("GameHiScore", 2);
        PlayGame();
        // Score 5 against a stored 2: the final text shows the old 2, and after the reload 5 is
        // saved with one game counted.
        eagle.Score(5);
        RunUntil(() => eagle.isDead);
        Assert.True(eagle.gameOverTableGO.animation["FlappyTableFromRIGHT 1"].enabled);
        Engine.Run(0.6f);
        Assert.Equal("5", eagle.scoreTextMesh.text);
        Assert.Equal("2", eagle.scoreTextFinalMesh.text);
        var manager = Get<FlappyGameManager>("GameCenter");
        RunUntil(() => Get<FlappyEagleScript>("Player") != eagle);
        Assert.Equal(1, manager.numberOfGamePlayedInSession);
        Assert.Equal(5, PlayerPrefs.GetInt("GameHiScore"));
        Assert.True(manager.fadeToBlackGO.gameObject.activeSelf);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void F10_TheFloorWallsAndTheMountainPlanesWrap()
    {
        Menu();
        Transform wall1 = Find("Floor/WallLEFT1").transform, wall2 = Find("Floor/WallLEFT2").transform;
        float y = wall1.localPosition.y;
        Engine.Run(0.5f);
        // The walls rise 8 a second, 4 in 0.5, and wrap with the second wall kept 10 below the
        // first.
        Assert.Equal(y + 4, wall1.localPosition.y, 1);
        RunUntil(() => wall1.localPosition.y < 1);
        Assert.Equal(wall1.localPosition.y - 10, wall2.localPosition.y, 3);

        Transform plane1 = Find("MountainPlane/mountainsplane1").transform;
        Engine.Run(31);
        Assert.True(plane1.localPosition.x > 0);
        Engine.Run(31);
        Assert.True(Find("MountainPlane/mountainsplane2").transform.localPosition.x > 0);
    }

    [Fact]
    public void F11_BackClosesAnOpenAdElseQuits()
    {
        // Two starts make a second launch, which F2 expects to open an ad. The first Back must
        // close it without quitting, and the second must quit.
        Levels.Start("flappy");
        Levels.Start("flappy");
        Engine.Frame();
        Back();
        Assert.False(Engine.quit);
        Back();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameOverSavesOnlyABeatenHighScoreAndShowsAnAdAfterMoreThanThreeGames()
    {
        PlayerPrefs.SetInt("GameHiScore", 5);
        PlayGame();
        var manager = Get<FlappyGameManager>("GameCenter");
        int ads = CBBinding.interstitialsShown;
        // With two games counted, this third game shows no ad, and 3 does not beat 5. The fourth
        // game shows one ad, records 4 and saves 6.
        manager.numberOfGamePlayedInSession = 2;
        eagle.Score(3);
        RunUntil(() => Get<FlappyEagleScript>("Player") != eagle);
        Assert.Equal(5, PlayerPrefs.GetInt("GameHiScore"));
        Assert.Equal(ads, CBBinding.interstitialsShown);

        Engine.Run(0.3f);
        Engine.Click(At("Play"));
        Engine.Run(0.2f);
        eagle = Get<FlappyEagleScript>("Player");
        eagle.Score(6);
        RunUntil(() => Get<FlappyEagleScript>("Player") != eagle);
        Assert.Equal(6, PlayerPrefs.GetInt("GameHiScore"));
        Assert.Equal(ads + 1, CBBinding.interstitialsShown);
        Assert.Equal(4, manager.numberOfGamePlayedInSessionWhenLastChartboost);
    }

    [Fact]
    public void TapsAreIgnoredDuringTheClimbAndAfterDeath()
    {
        PlayGame();
        // Three key events during the climb must add just one flap to the Play flap. After isDead,
        // a press adds none.
        Engine.Press(KeyCode.Space);
        Engine.Release(KeyCode.Space);
        Engine.Press(KeyCode.Space);
        Assert.Equal(2, Flaps());
        eagle.isDead = true;
        Engine.Run(0.2f);
        Engine.Release(KeyCode.Space);
        Engine.Press(KeyCode.Space);
        Assert.Equal(2, Flaps());
    }

    [Fact]
    public void TheMenuIgnoresTapsInItsFirstPoint2Seconds()
    {
        Levels.Start("flappy");
        RunUntil(() => Application.loadedLevel == 1);
        eagle = Get<FlappyEagleScript>("Player");
        // The key and the Play click both fall inside the first 0.2 seconds, so the eagle stays
        // disabled. A press after that starts play.
        Engine.Press(KeyCode.Space);
        Engine.Release(KeyCode.Space);
        Engine.Click(At("Play"));
        Engine.Run(0.3f);
        Assert.False(eagle.enabled);
        Engine.Press(KeyCode.Space);
        Engine.Run(0.2f);
        Assert.True(eagle.enabled);
    }
}
