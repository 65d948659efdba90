/*
 * Drives the car level with touch, key and frame calls, and checks the wheels, the engine sound,
 * the camera and the terrain segments that move ahead of the car. The constructor starts the level
 * and runs one frame before it looks up the car and its back wheel, so each test begins on a
 * freshly loaded level. Stick drags a finger sideways from the pad named bg: left is expected to
 * drive and right to brake.
 */
using System;
using UnityEngine;
using Xunit;

public class CarTests : Play
{
    const string Top = "/3D Cinema terrain 10 animationTOP/Collision";
    readonly SimpleCar car;
    readonly WheelCollider back;

    public CarTests()
    {
        Levels.Start("car");
        Engine.Frame();
        car = Get<SimpleCar>("Player");
        back = Get<WheelCollider>("Player/TireBack/TireBack");
    }

    // A finger on the pad, then that many pixels right of its centre.
    static void Stick(float dx)
    {
        Vector2 centre = At("bg");
        Engine.Touch(centre);
        Engine.Drag(new Vector2(centre.x + dx, centre.y));
        Engine.Frame();
    }

    static Transform Segment(int n)
    {
        return Find("STAZA" + n + "prefab").transform;
    }

    [Fact]
    public void C1_TheJoystickDrivesOrBrakesWithTheEnginePitchAndTheArrowsSteer()
    {
        // Forty pixels left must set motor torque 1.5, compared to three decimals, and half a
        // second must raise the pitch, move the car towards positive x and spin the tyre.
        Stick(-40);
        Assert.Equal(1.5f, back.motorTorque, 3);
        float pitch = car.audio.pitch;
        Engine.Run(0.5f);
        Assert.True(car.audio.pitch > pitch && car.rigidbody.velocity.x > 0);
        Assert.True(back.rpm > 0);
        Assert.NotEqual(0, Find("Player/TireBack/TireBack/guma").transform.rotation.eulerAngles.z);

        Engine.Press(KeyCode.LeftArrow);
        // The stub's eulerAngles lie in 0 to 360, so a yaw of -120 reads as 240 here.
        Assert.Equal(240, Find("Player/TireFront/TireFront").transform.localRotation.eulerAngles.y, 1);

        // The same finger moved 40 right of centre must brake: brake torque 3, motor torque 0, and
        // a pitch that falls frame by frame. Going back left clears the brake.
        Engine.Drag(new Vector2(At("bg").x + 40, At("bg").y));
        Engine.Frame();
        Assert.Equal(3, back.brakeTorque, 3);
        Assert.Equal(0, back.motorTorque);
        pitch = car.audio.pitch;
        Engine.Frame();
        Assert.True(car.audio.pitch < pitch);
        Engine.Drag(new Vector2(At("bg").x - 40, At("bg").y));
        Engine.Frame();
        Assert.Equal(0, back.brakeTorque);
    }

    [Fact]
    public void C2_TheCameraFollowsTheCarWhileItIsLeftOf25()
    {
        Transform player = car.transform, camera = Find("Main Camera").transform;
        Stick(-80);
        // The camera must trail the car by 9 to 14 in x at height 4 and depth 5. Past x 26, its x
        // must not move for a whole second.
        RunUntil(() => player.position.x > 15);
        Assert.InRange(camera.position.x, player.position.x - 14, player.position.x - 9);
        Assert.Equal(4, camera.position.y, 2);
        Assert.Equal(5, camera.position.z, 2);
        RunUntil(() => player.position.x > 26);
        float x = camera.position.x;
        Engine.Run(1);
        Assert.Equal(x, camera.position.x);
    }

    [Fact]
    public void C3_BothSegmentsArePosedWithNewCollisionMeshesAndLeapfrogAsTheCarDrivesOn()
    {
        var control = Get<GameControl>("GameManager");
        // Each terrain must be paused on idle at a whole second from 15 to 24, with staza and
        // stazaTop at the same time.
        foreach (GameObject terrain in new[] { control.staza, control.stazaTop, control.staza2, control.stazaTop2 })
        {
            AnimationState idle = terrain.animation["idle"];
            Assert.InRange(idle.time, 15, 24);
            Assert.Equal(Math.Round(idle.time), idle.time);
            Assert.False(idle.enabled);
        }
        Assert.Equal(control.staza.animation["idle"].time, control.stazaTop.animation["idle"].time);
        for (int n = 1; n <= 2; n++)
        {
            // Each collider needs its own mesh object, yet with the skinned renderer's vertices.
            Mesh baked = Get<MeshCollider>("STAZA" + n + "prefab" + Top).sharedMesh;
            Mesh skinned = Get<SkinnedMeshRenderer>("STAZA" + n + "prefab" + Top).sharedMesh;
            Assert.NotSame(skinned, baked);
            Assert.Equal(skinned.vertices, baked.vertices);
        }
        Assert.Equal(20, Segment(2).position.x);

        var trigger1 = Get<TriggerLevel>("STAZA1prefab/Trigger");
        var collider2 = Get<MeshCollider>("STAZA2prefab" + Top);
        Mesh mesh2 = collider2.sharedMesh;
        Stick(-80);
        RunUntil(() => trigger1.triggerCounter == 2);
        Assert.Equal(20, Segment(2).position.x);
        Assert.Same(mesh2, collider2.sharedMesh);
        // Segments leapfrog by 40, which the exact comparisons require: segment 1 to 40, then
        // segment 2 from 20 to 60 with four trigger passes and a new collider mesh.
        RunUntil(() => Segment(1).position.x == 40);
        RunUntil(() => Segment(2).position.x == 60);
        Assert.Equal(4, trigger1.triggerCounter);
        Assert.NotSame(mesh2, collider2.sharedMesh);
        RunUntil(() => Segment(1).position.x == 120);
    }

    [Fact]
    public void ThePitchStopsRisingAt5AndFallingAtItsStartAndTheKnobAtCentreLeavesNoTorque()
    {
        // From 4.99, one second of throttle must cap the pitch within 5 to 5.02. Six seconds of
        // brake must then stop it within 1.98 to 2.
        car.audio.pitch = 4.99f;
        Stick(-40);
        Engine.Run(1);
        Assert.InRange(car.audio.pitch, 5, 5.02f);
        Engine.Drag(new Vector2(At("bg").x + 40, At("bg").y));
        Engine.Run(6);
        Assert.InRange(car.audio.pitch, 1.98f, 2);
        Engine.Lift();
        Engine.Frame();
        Assert.Equal(0, back.motorTorque);
        Assert.Equal(0, back.brakeTorque);
    }

    [Fact]
    public void ATriggerForTestingReloadsLevel0()
    {
        // With this flag set, the first trigger must reload level 0, which gives a new car at x 2.
        Get<TriggerLevel>("STAZA1prefab/Trigger").reloadLevelzaTesting = true;
        Stick(-80);
        RunUntil(() => Get<SimpleCar>("Player") != car);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(2, Find("Player").transform.position.x);
    }
}
