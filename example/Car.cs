// The car level. The track is two segments 20 long that leapfrog along x. The joystick sits apart
// at y = 100, far above the track, and is read through its GUICamera, which carries the MainCamera tag so that
// `touch bg` finds it; the pad shows at screen point (120, 100).
using UnityEngine;
using static Levels;

public static class Car
{
    public static void Build()
    {
        // Nothing stands in for the ground, so the car keeps its height without gravity.
        GameObject player = New("Player", 2, 0, 0, tag: "Player");
        player.AddComponent<Rigidbody>().useGravity = false;
        var engine = player.AddComponent<AudioSource>();
        Box(player, 2, 1);
        var car = player.AddComponent<SimpleCar>();
        car.drive = 3;
        car.bcdrive = 6;
        car.maxSteer = 30;
        car.engineSound = engine.clip = Clip("engine");
        Wheel("TireFront", 0.8f, player);
        Wheel("TireBack", -0.8f, player);

        GameObject joystick = New("Joystick", 0, 100);
        GameObject knob = New("joystickPlane", parent: joystick);
        GameObject bg = New("bg", parent: joystick);
        Box(bg, 2, 2);
        var pad = knob.AddComponent<Joystick3Djs>();
        pad.joystick = knob;
        pad.bg = bg;
        pad.deadzone = 0.1f;
        New("GUICamera", 1.5f, 3.75f, -10, joystick, "MainCamera").AddComponent<Camera>();
        car.moveTouchPad = knob.transform;

        var background = New("Background Camera", 0, 0, -20).AddComponent<Camera>();
        GameObject mainCamera = New("Main Camera", -8, 4, 5);
        mainCamera.AddComponent<Camera>();
        var dump = mainCamera.AddComponent<CameraDump>();
        dump.carCamera = true;
        dump.cameraVisa = true;
        dump.backGroundCamera = background;

        var gameControl = New("GameManager").AddComponent<GameControl>();
        gameControl.stazaInstantiate1 = Segment("STAZA1prefab", typeof(SkinnedCollisionHelper), false);
        gameControl.stazaInstantiate2 = Segment("STAZA2prefab", typeof(SkinnedCollisionHelper2), true);
    }

    static void Wheel(string name, float x, GameObject player)
    {
        GameObject tire = New(name, x, -0.5f, 0, New(name, parent: player));
        tire.AddComponent<WheelCollider>();
        New("guma", parent: tire);
    }

    // The terrain with an End marker at its far end, the top layer with its collision mesh, and the
    // trigger that TriggerLevel watches.
    static Transform Segment(string name, System.Type collisionHelper, bool staza2Trigger)
    {
        GameObject segment = New(name, 0, -1);
        GameObject terrain = Animated("3D Cinema terrain 10 animation", parent: segment);
        New("End", 20, 0, 0, terrain);
        GameObject top = Animated("3D Cinema terrain 10 animationTOP", parent: segment);
        GameObject collision = New("Collision", parent: top);
        collision.AddComponent(collisionHelper);
        collision.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(20, 0, 0) } };
        collision.AddComponent<MeshCollider>();
        GameObject trigger = New("Trigger", parent: segment);
        Box(trigger, 19.8f, 10, 10, true).center = new Vector3(10, 0, 0);
        var triggerLevel = trigger.AddComponent<TriggerLevel>();
        triggerLevel.staza2Trigger = staza2Trigger;
        triggerLevel.triggerCounter = 1;
        return segment.transform;
    }
}
