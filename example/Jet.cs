// The jet levels: 0 the intro with its two pads, 1 the game. The pads are read through GUICamera,
// which carries the MainCamera tag so that `touch NAME` finds their screen points. In the game the
// cat flies in the lanes x = -4, 0, 4 between walls at x = -6 and 6, each wall 40 high.
using UnityEngine;
using static Levels;

public static class Jet
{
    /// <summary>
    /// The intro's camera sits at the origin; both pads are made as buttons, at (-1.5, -2) and
    /// (1.5, -2).
    /// </summary>
    public static void IntroLevel()
    {
        var gameJetScript = New("GameManager").AddComponent<GameJetScript>();
        New("GUICamera", 0, 0, -10, tag: "MainCamera").AddComponent<Camera>();
        var intro = New("Intro").AddComponent<IntroScript>();
        intro.acceltouchPad = Pad("TiltPad", -1.5f, -2, true);
        // accelPad and touchPad are the GameObjects of the same Joystick3Djs components that are
        // set on the line above each.
        intro.accelPad = intro.acceltouchPad.gameObject;
        intro.touchtouchPad = Pad("TouchPad", 1.5f, -2, true);
        intro.touchPad = intro.touchtouchPad.gameObject;
        intro.gameJetScript = gameJetScript;
    }

    public static void GameLevel()
    {
        GameObject player = New("Player", tag: "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>().clip = Clip("bump");
        // The player's box is 1×1 and 10 deep in z, and it is not a trigger.
        Box(player, 1, 1, 10);
        var controller = player.AddComponent<PlayerControllerJS>();
        var manager = player.AddComponent<JetGameManager>();
        var swipes = player.AddComponent<SwipeGestures>();
        swipes.playerControllerScript = controller;
        controller.swipeGestureScript = swipes;
        controller.lifeNmb = 3;
        controller.coinPicked = Clip("coinPicked");
        controller.cat = Animated("JetPackCat", parent: player);
        GameObject effects = New("JetPackHitEffects", parent: player);
        controller.jetPackCoinEffect = Animated("JetPack Hit EffectCoin", parent: effects).transform;
        controller.jetPackCoinEffectMagneto = Animated("JetPack Hit EffectMagneto", parent: effects).transform;
        controller.jetPackCoinEffectPowerUp = Animated("JetPack Hit EffectPowerUp", parent: effects).transform;
        controller.jetCatAdditive = New("JetPackCatAditive", parent: player).transform;
        controller.magnetoCollider = New("Magnet", parent: player);
        // The magnet is a 6×6×10 trigger that starts inactive.
        Box(controller.magnetoCollider, 6, 6, 10, true);
        controller.magnetoCollider.SetActive(false);
        // All four thrusters get power 5, where the thrusters level uses 20 and 10.
        controller.jetDown = Thruster("JetDown", player, 5);
        controller.jetDownExtra = Thruster("JetDownExtra", player, 5);
        controller.jetLeft = Thruster("JetLeft", player, 5);
        controller.jetRight = Thruster("JetRight", player, 5);
        controller.cartoonPowCat = Animated("CartoonPowCat").transform;
        controller.cartoonPowCatPurr = Animated("CartoonPowCatPurr").transform;
        // Score at y 4 and Coins at y 3.5 are made with New rather than Animated, so they have no
        // Animation.
        controller.scoreTextMesh = New("Score", 0, 4).AddComponent<TextMesh>();
        controller.coinsTextMesh = New("Coins", 0, 3.5f).AddComponent<TextMesh>();

        GameObject mainCamera = New("Main Camera", 0, 3, -10);
        mainCamera.AddComponent<Camera>();
        // CameraFollow's Awake finds the object named Player at y 0, so the camera keeps an offset
        // of 3 above it and returns to x 0.
        controller.mainCameraScript = mainCamera.AddComponent<CameraFollow>();
        // This camera sits at x 50, far from the course between x -6 and 6. The main camera above
        // is untagged, so Camera.main is this one, and the pad at (51.5, -3.5) appears at offset
        // (1.5, -3.5) from it.
        New("GUICamera", 50, 0, -10, tag: "MainCamera").AddComponent<Camera>();
        controller.powertouchPad = Pad("PowerPad", 51.5f, -3.5f, false);
        controller.powerPad = controller.powertouchPad.gameObject;

        // Each pair's start marker sits on top of the other pair, so a pair moves above it.
        manager.wallLeft1 = Wall("WallLeft1", -6, 0);
        // Each wall box spans 40 upward from its origin, so the pairs cover y 0 to 40 and 40 to
        // 80. WallLeft1Start is 40 above WallLeft2, at world y 80, and WallLeft2Start is at y 40.
        manager.wallLeft2 = Wall("WallLeft2", -6, 40);
        manager.wallRight1 = Wall("WallRight1", 6, 0);
        manager.wallRight2 = Wall("WallRight2", 6, 40);
        manager.wallLeft1StartPos = New("WallLeft1Start", 0, 40, 0, manager.wallLeft2.gameObject).transform;
        manager.wallLeft2StartPos = New("WallLeft2Start", 0, 40, 0, manager.wallLeft1.gameObject).transform;
        manager.wallRight1StartPos = New("WallRight1Start", 0, 40, 0, manager.wallRight2.gameObject).transform;
        manager.wallRight2StartPos = New("WallRight2Start", 0, 40, 0, manager.wallRight1.gameObject).transform;
        // Only the left walls get a trigger; firstWall is true for the lower one.
        WallTrigger(manager.wallLeft1, true);
        WallTrigger(manager.wallLeft2, false);

        // Slots 0 to 5 hold eagles and slots 6 and 7 hold dogs.
        manager.enemyPool = new EnemyPool[8];
        for (int i = 0; i < 6; i++)
        {
            // x = 4 * (i % 3) - 4 cycles through the lanes -4, 0 and 4; y = 15 + 7i gives 15, 22,
            // 29, 36, 43 and 50. Eagles get no collider here.
            GameObject eagle = New("Eagle" + i, 4 * (i % 3) - 4, 15 + 7 * i);
            manager.enemyPool[i] = new EnemyPool { enemyTransform = eagle.transform, enemyScript = eagle.AddComponent<EagleScript>() };
        }
        for (int i = 6; i < 8; i++)
        {
            // The dogs are placed at (0, 25) for i = 6 and (4, 50) for i = 7; their enemyScript is
            // left unset.
            GameObject dog = Animated("Dog" + i, 4 * (i - 6), 25 * (i - 5));
            Box(dog, 1, 1, 1, true);
            dog.AddComponent<DogTrigger>().cartoonPow = Animated("DogPow" + i, 100).transform;
            manager.enemyPool[i] = new EnemyPool { enemyTransform = dog.transform };
        }

        manager.pickUpPool = new PickUpPool[3];
        // Following this lane order, the coin layouts land at (0, 8), (-4, 28) and (4, 48).
        float[] lanes = { 0, -4, 4 };
        for (int i = 0; i < 3; i++)
        {
            GameObject layout = New("Coins" + i, lanes[i], 8 + 20 * i);
            var pool = new PickUpPool { pickUpLayoutTransform = layout.transform, pickUpsTransform = new Transform[5],
                pickUpsTransformXDefault = new float[5], pickUpsTransformYDefault = new float[5], pickUpScript = new JetPickupTrigger[5] };
            for (int n = 0; n < 5; n++)
            {
                // Each layout stacks five trigger coins at local y 0, 2, 4, 6 and 8.
                GameObject coin = New("Coin", 0, 2 * n, 0, layout);
                Box(coin, 1, 1, 1, true);
                pool.pickUpScript[n] = coin.AddComponent<JetPickupTrigger>();
                pool.pickUpsTransform[n] = coin.transform;
            }
            manager.pickUpPool[i] = pool;
        }
        manager.pickUpSpecialPool = new[]
        {
            new PickUpSpecialPool { pickUpSpecialTransform = New("Special0", 0, 120).transform },
            new PickUpSpecialPool { pickUpSpecialTransform = New("Special1", 0, 250).transform },
        };
    }

    // A pad reads a touch that begins on its box; its knob is a child.
    static Joystick3Djs Pad(string name, float x, float y, bool button)
    {
        GameObject pad = New(name, x, y);
        // The pad's box is 2×2 and is not a trigger; its knob is a child at the pad's origin, and
        // its deadzone of 0.2 is twice the car's.
        Box(pad, 2, 2);
        var joystick = pad.AddComponent<Joystick3Djs>();
        joystick.jeButton = button;
        joystick.joystick = New(name + "Knob", parent: pad);
        joystick.bg = pad;
        joystick.deadzone = 0.2f;
        return joystick;
    }

    static Transform Wall(string name, float x, float y)
    {
        GameObject wall = New(name, x, y);
        // The box is centred at local y 20 with height 40, so it reaches from the wall's origin to
        // 40 above it.
        Box(wall, 1, 40, 10).center = new Vector3(0, 20, 0);
        return wall.transform;
    }

    // The trigger spans the course between the pair's walls.
    static void WallTrigger(Transform wall, bool firstWall)
    {
        // On a left wall at x -6, local x 6 puts the trigger at world x 0. Its width of 10 spans x
        // -5 to 5, and its height of 40 matches the wall's.
        GameObject trigger = New("Trigger", 6, 20, 0, wall.gameObject);
        Box(trigger, 10, 40, 10, true);
        trigger.AddComponent<WallTrigger>().firstWall = firstWall;
    }

}
