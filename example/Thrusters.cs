// The thrusters level (PlayerController and RotatingBar, with CameraDump in its side-scroller mode).
using UnityEngine;
using static Levels;

public static class Thrusters
{
    public static void Build()
    {
        // The object tagged Player is nested inside 2D Side Scroller, which is itself inside a
        // bare object that is also named Player.
        GameObject scroller = New("2D Side Scroller", parent: New("Player"));
        GameObject player = New("Player", 0, 2, 0, scroller, "Player");
        var controller = player.AddComponent<PlayerController>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>().clip = Clip("bump");
        Box(player, 1, 1);
        // The down thruster gets power 20 and the side thrusters 10 each.
        controller.jetDown = Thruster("JetDown", player, 20);
        controller.jetLeft = Thruster("JetLeft", player, 10);
        controller.jetRight = Thruster("JetRight", player, 10);

        // The ground's centre at y -0.5 with height 1 puts its top at y 0, below the player's box,
        // which spans y 1.5 to 2.5.
        Box(New("Ground", 0, -0.5f), 200, 1, 10);
        New("Bar", 4, 4).AddComponent<RotatingBar>();

        var background = New("Background Camera", 0, 0, -20).AddComponent<Camera>();
        // Unlike the car level's main camera, this one is tagged MainCamera, so Camera.main finds
        // it.
        GameObject main = New("Main Camera", -10, 6, 5, tag: "MainCamera");
        main.AddComponent<Camera>();
        var dump = main.AddComponent<CameraDump>();
        dump.cameraVisa = true;
        dump.backGroundCamera = background;
    }
}
