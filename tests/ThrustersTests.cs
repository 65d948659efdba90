/*
 * Tests the "thrusters" level: keys set the craft's velocity and flames, bumps play a scaled
 * sound, a bar spins, and the camera tracks the craft. The constructor builds the level afresh for
 * each test, which then steps frames and asserts on the resulting state.
 */
using UnityEngine;
using Xunit;

public class ThrustersTests : Play
{
    const string Craft = "Player/2D Side Scroller/Player";

    public ThrustersTests()
    {
        Levels.Start("thrusters");
    }

    /// <summary>
    /// True while the named jet child's particle emitter is emitting.
    /// </summary>
    static bool Flame(string jet)
    {
        return Get<ParticleEmitter>(Craft + "/" + jet).emit;
    }

    [Fact]
    public void T1_ArrowKeysFlyTheCraftAtCappedSpeedsWithTheirFlames()
    {
        var body = Get<Rigidbody>(Craft);
        Engine.Press(KeyCode.UpArrow);
        Engine.Press(KeyCode.RightArrow);
        Engine.Run(2);
        Assert.Equal(10, body.velocity.y, 3);
        Assert.Equal(3, body.velocity.x, 3);
        Assert.True(Flame("JetDown") && Flame("JetLeft") && !Flame("JetRight"));

        Engine.Release(KeyCode.UpArrow);
        Engine.Release(KeyCode.RightArrow);
        Engine.Press(KeyCode.LeftArrow);
        Engine.Run(2);
        Assert.Equal(-3, body.velocity.x, 3);
        Assert.True(!Flame("JetDown") && !Flame("JetLeft") && Flame("JetRight"));
    }

    [Fact]
    public void T2_ABumpPlaysTheCollisionSoundScaledByTheImpactUpToItsVolume()
    {
        GameObject craft = Find(Craft);
        var audio = craft.GetComponent<AudioSource>();
        audio.volume = 0.8f;
        craft.transform.position = new Vector3(0, 0.55f, 0);
        craft.GetComponent<Rigidbody>().velocity = new Vector3(0, -6, 0);
        Engine.Frame();
        Assert.Same(audio.clip, audio.played[0].clip);
        // The impact speed is the set 6 plus one frame of gravity, 9.81/60, so the volume is 0.8 ×
        // 6.1635 / 10 ≈ 0.493.
        Assert.Equal(0.8f * (6 + 9.81f / 60) / 10, LastVolume(audio), 3);

        // Lifts the craft clear for a frame before dropping it again.
        craft.transform.position = new Vector3(0, 3, 0);
        Engine.Frame();
        craft.transform.position = new Vector3(0, 0.55f, 0);
        craft.GetComponent<Rigidbody>().velocity = new Vector3(0, -30, 0);
        Engine.Frame();
        Assert.Equal(2, audio.played.Count);
        // 30 / 10 exceeds 1, so the scale is capped and the clip plays at the full 0.8.
        Assert.Equal(0.8f, LastVolume(audio), 3);
    }

    [Fact]
    public void T3_TheBarTurnsOneRadianASecond()
    {
        Engine.Run(1);
        // One radian is about 57.3 degrees.
        Assert.Equal(57.3f, Find("Bar").transform.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void T4_TheCameraFollowsTheCraftByItsScaleWhileLeftOf25ThenOnlyShakes()
    {
        Transform craft = Find(Craft).transform, camera = Find("Main Camera").transform;
        Get<Rigidbody>(Craft).useGravity = false;
        craft.position = new Vector3(10, 5, 0);
        Engine.Run(3);
        // Camera x is craft x − 10 × scale x, so 10 − 10 = 0, and camera y sits 4 above the craft.
        Near(0, 9, 5, camera.position);

        craft.localScale = new Vector3(-1, 1, 1);
        Engine.Run(3);
        // With the scale flipped, 10 + 10 = 20.
        Near(20, 9, 5, camera.position);

        craft.position = new Vector3(30, 5, 0);
        Engine.Run(3);
        // At x 30, past 25, the camera stays where it was.
        Near(20, 9, 5, camera.position);

        Get<CameraDump>("Main Camera").cameraShake = true;
        Engine.Run(3);
        Assert.Equal(30, camera.position.x, 1);
        Assert.True(camera.position.y > 50 && camera.position.z > 300);
    }
}
