/*
 * Flies the cat game after tilt or touch controls are picked on an intro pad, and checks climbing,
 * lane swipes, the power pad, the HUD text, the recycling of walls and enemies, pickups and the
 * camera. Fly taps and lifts on the named pad, runs one frame, then looks up the cat and the
 * manager, both on Player. Swipe touches at (240, 400), drags and lifts. Lane adds half a second
 * of travel and then checks x exactly, so a lane change must end precisely on the lane.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JetTests : Play
{
    PlayerControllerJS cat;
    Transform player;
    JetGameManager manager;

    // Picks the controls on that intro pad and waits for the game.
    void Fly(string pad)
    {
        Levels.Start("jet");
        Engine.Touch(At(pad));
        Engine.Lift();
        Engine.Frame();
        cat = Get<PlayerControllerJS>("Player");
        manager = Get<JetGameManager>("Player");
        player = cat.transform;
    }

    static void Swipe(float dx, float dy)
    {
        Engine.Touch(new Vector2(240, 400));
        Engine.Drag(new Vector2(240 + dx, 400 + dy));
        Engine.Lift();
    }

    void Lane(float dx, float x)
    {
        Swipe(dx, 0);
        Engine.Run(0.5f);
        Assert.Equal(x, player.position.x);
    }

    // How far the cat climbs in that many seconds.
    float Climb(float seconds)
    {
        float y = player.position.y;
        Engine.Run(seconds);
        return player.position.y - y;
    }

    static Vector2 PadPoint(float dx)
    {
        Vector2 centre = At("PowerPad");
        return new Vector2(centre.x + dx, centre.y);
    }

    [Fact]
    public void J1_AnIntroPadPicksTheControlsAndTheChoiceReachesTheGame()
    {
        Fly("TiltPad");
        Assert.Equal("JetGame", Application.loadedLevelName);
        // Tilt controls must make the cat's body kinematic and touch controls must not. The pad's
        // choice must reach both the game manager and the cat.
        Assert.False(cat.touchControls);
        Assert.True(cat.rigidbody.isKinematic);

        Fly("TouchPad");
        Assert.True(Get<GameJetScript>("GameManager").touchControls);
        Assert.True(cat.touchControls);
        Assert.False(cat.rigidbody.isKinematic);
    }

    [Fact]
    public void J2_APadsKnobFollowsTheFingerWithinItsRadiusPastTheDeadzoneUntilLifted()
    {
        Fly("TiltPad");
        var pad = Get<Joystick3Djs>("PowerPad");
        Transform knob = pad.joystick.transform;
        // Pixels map to knob offset at 80 to 1. Eight pixels gives 0.1 but pad position 0, inside
        // the deadzone. Forty gives 0.5. Four hundred would give 5 but is clamped to 1.
        Engine.Touch(PadPoint(8));
        Assert.True(pad.IsFingerDown());
        Assert.Equal(0.1f, knob.localPosition.x, 3);
        Assert.Equal(0, pad.position.x);
        Engine.Drag(PadPoint(40));
        Assert.Equal(0.5f, pad.position.x, 3);
        Engine.Drag(PadPoint(400));
        Assert.True(pad.IsFingerDown());
        Assert.Equal(1, knob.localPosition.x, 3);
        Assert.Equal(1, pad.position.x, 3);
        Engine.Lift();
        Assert.False(pad.IsFingerDown());
        Assert.Equal(0, knob.localPosition.x);
    }

    [Fact]
    public void J3_SwipeFlightClimbs10ASecondChangesLanesAndClimbsFasterOrSlowerAfterUpOrDownSwipes()
    {
        Fly("TiltPad");
        // Traced climbs: 10 a second at first. After an up swipe, 3.75 in 0.25 seconds is 15 a
        // second. It falls back to 2.5, which is 10 a second. After a down swipe, 1.25 is 5 a
        // second.
        Assert.Equal(10, Climb(1), 2);
        Lane(-200, -4);
        Lane(200, 0);
        Swipe(0, 200);
        Assert.Equal(3.75f, Climb(0.25f), 1);
        Engine.Run(0.3f);
        Assert.Equal(2.5f, Climb(0.25f), 1);
        Swipe(0, -200);
        Assert.Equal(1.25f, Climb(0.25f), 1);
    }

    [Fact]
    public void J4_TouchFlightTiltPushesSidewaysAndTheJetsUpAtCappedSpeeds()
    {
        Fly("TouchPad");
        var body = cat.rigidbody;
        Engine.Run(2);
        // Vertical speed settles at 10. A tilt of 0.5 gives an x speed capped at 1 with only the
        // left jet firing, and the reverse for -0.5.
        Assert.Equal(10, body.velocity.y, 3);
        Engine.Tilt(new Vector3(0.5f, 0, 0));
        Engine.Run(1);
        Assert.Equal(1, body.velocity.x, 3);
        Assert.True(cat.jetLeft.thrustEnabled && !cat.jetRight.thrustEnabled);
        Engine.Tilt(new Vector3(-0.5f, 0, 0));
        Engine.Run(1);
        Assert.Equal(-1, body.velocity.x, 3);
        Assert.True(cat.jetRight.thrustEnabled && !cat.jetLeft.thrustEnabled);
    }

    [Fact]
    public void J5_TheHudShowsExtraLivesAndTheScoreTenTimesASecondAndTheCoins()
    {
        Fly("TiltPad");
        Engine.Run(1);
        string score = cat.scoreTextMesh.text;
        // After one second the score must be 9 or 10. It must not change within one frame but must
        // within 0.1 seconds.
        Assert.Matches("^extra: 3 life: 3 score: 00000(09|10)$", score);
        Engine.Frame();
        Assert.Equal(score, cat.scoreTextMesh.text);
        Engine.Run(0.1f);
        Assert.NotEqual(score, cat.scoreTextMesh.text);
        Assert.Equal("coins: " + cat.coins, cat.coinsTextMesh.text);
    }

    [Fact]
    public void J6_LeavingAWallTriggerMovesThatPairUpAndPlacesWhatIsLeftBelowAgainAbove()
    {
        Fly("TiltPad");
        // The first trigger lifts the first wall pair to 80 and leaves the second at 40. The
        // second trigger takes that pair from 40 to 120, a jump of 80.
        RunUntil(() => manager.triggerCounter == 1);
        Assert.Equal(80, manager.wallLeft1.position.y);
        Assert.Equal(80, manager.wallRight1.position.y);
        Assert.Equal(40, manager.wallLeft2.position.y);
        float y = player.position.y;
        Assert.True(manager.enemyPool[0].enemyTransform.position.y > y);
        Assert.True(manager.enemyPool[6].enemyTransform.position.y > y);
        Assert.True(manager.pickUpPool[0].pickUpLayoutTransform.position.y > y);
        Assert.Equal(120, manager.pickUpSpecialPool[0].pickUpSpecialTransform.position.y);

        RunUntil(() => manager.triggerCounter == 2);
        Assert.Equal(120, manager.wallLeft2.position.y);
    }

    [Fact]
    public void J7_ADogCostsALifeOrAtTheLastTheGameButGivesPointsDuringAPowerUp()
    {
        Fly("TiltPad");
        Transform dog = manager.enemyPool[6].enemyTransform;
        // Once extraPoints reaches 10 during the power-up, the dog is at x 15. Within 0.6 seconds
        // it must be at x 0 and more than 100 above the cat.
        cat.StartCoroutine(cat.PowerUp());
        RunUntil(() => cat.extraPoints == 10);
        Assert.Equal(15, dog.position.x);
        Engine.Run(0.6f);
        Assert.Equal(0, dog.position.x);
        Assert.True(dog.position.y > player.position.y + 100);

        Engine.Run(3);
        // After the power-up, the same dog 3 above the cat must cost a life and show the impact
        // effects at the cat's x. At the last life, it must return the game to level 0.
        dog.position = player.position + new Vector3(0, 3, 0);
        RunUntil(() => cat.lifeNmb == 2);
        Assert.Equal(player.position.x, cat.cartoonPowCat.position.x);
        Assert.Equal(player.position.x, cat.jetCatAdditive.position.x);

        cat.lifeNmb = 1;
        dog.position = player.position + new Vector3(0, 3, 0);
        RunUntil(() => Application.loadedLevel == 0);
    }

    [Fact]
    public void J8_ACoinCountsSoundsAndFlashes()
    {
        Fly("TiltPad");
        Transform coin = manager.pickUpPool[0].pickUpsTransform[0];
        RunUntil(() => cat.coins == 1);
        Assert.Equal("coins: 1", cat.coinsTextMesh.text);
        Assert.Same(cat.coinPicked, cat.audio.played.Last().clip);
        // The coin is moved to x 100. Its effect shows at x 0 for under 0.25 seconds and then
        // returns there too.
        Assert.Equal(100, coin.position.x);
        Assert.Equal(0, cat.jetPackCoinEffect.position.x);
        Engine.Run(0.25f);
        Assert.Equal(100, cat.jetPackCoinEffect.position.x);
    }

    [Fact]
    public void J9_ThePowerPadSpendsOneBoostAtATimeFor16MoreClimbWithShakeAndEffects()
    {
        Fly("TiltPad");
        Engine.Touch(At("PowerPad"));
        Engine.Frame();
        // One touch must start a power-up with shake and the extra jet, drop extraBoost to 2, and
        // climb 26 in the first second, which is 16 over the normal 10.
        Assert.True(cat.powerUp && cat.mainCameraScript.cameraShake);
        Assert.Equal(2, cat.extraBoost);
        Assert.Equal(0, cat.jetPackCoinEffectPowerUp.position.x);
        Assert.True(cat.jetDownExtra.thrustEnabled);
        Assert.Equal(26, Climb(1), 1);
        Assert.False(cat.mainCameraScript.cameraShake);
        // After 3.1 seconds the climb is back to 10 a second, 2 in 0.2, and the finger still held
        // spends another boost. After the lift, no further boost is spent.
        Engine.Run(2.1f);
        Assert.Equal(2, cat.extraBoost);
        Assert.Equal(2, Climb(0.2f), 1);
        Engine.Run(0.2f);
        Assert.Equal(1, cat.extraBoost);
        Engine.Lift();
        Engine.Run(3.5f);
        Assert.False(cat.powerUp);
        Assert.Equal(1, cat.extraBoost);
        Assert.Equal(100, cat.jetPackCoinEffectPowerUp.position.x);
    }

    [Fact]
    public void J10_MagnetoAndPurrWhenCalled()
    {
        Fly("TiltPad");
        cat.lifeNmb = 99;
        // Magneto keeps its collider and effect on for about 10 seconds. Purr shows its pow at the
        // cat's x for under 0.4 seconds.
        cat.StartCoroutine(cat.Magneto());
        Assert.True(cat.magnetoCollider.activeSelf);
        Assert.Equal(0, cat.jetPackCoinEffectMagneto.position.x);
        Engine.Run(10.1f);
        Assert.False(cat.magnetoCollider.activeSelf);
        Assert.Equal(100, cat.jetPackCoinEffectMagneto.position.x);

        cat.StartCoroutine(cat.Purr());
        Assert.Equal(player.position.x, cat.cartoonPowCatPurr.position.x);
        Assert.True(cat.cartoonPowCatPurr.animation["pow"].enabled);
        Engine.Run(0.4f);
        Assert.Equal(100, cat.cartoonPowCatPurr.position.x);
    }

    [Fact]
    public void J11_TheCameraFollowsTheCatsHeightFasterDuringAPowerUp()
    {
        Fly("TiltPad");
        Transform camera = cat.mainCameraScript.transform;
        Engine.Run(3);
        // Precision 0 rounds both sides to whole units. At 10 a second the expected height is the
        // cat's plus 3 minus 3. At 26 a second it is plus 3 minus 3.9, so 0.9 below.
        Assert.Equal(player.position.y + 3 - 10 * 0.3f, camera.position.y, 0);
        cat.StartCoroutine(cat.PowerUp());
        Engine.Run(1.5f);
        Assert.Equal(player.position.y + 3 - 26 * 0.15f, camera.position.y, 0);
    }

    [Fact]
    public void J12_ABumpPlaysTheCollisionSoundScaledByTheImpact()
    {
        Fly("TouchPad");
        player.position = new Vector3(5.45f, 10, 0);
        cat.rigidbody.velocity = new Vector3(2, 0, 0);
        Engine.Frame();
        Assert.Same(cat.audio.clip, cat.audio.played.Last().clip);
        // Expected volume is the impact speed over 10, with one frame of gravity added: |(2,
        // -0.1635, 0)| ≈ 2.0067, giving about 0.2007.
        Assert.Equal(new Vector3(2, -9.81f / 60, 0).magnitude / 10, LastVolume(cat.audio), 3);
    }

    [Fact]
    public void LaneChangesStopExactlyOnTheLanesAndALeftSwipeInTheLeftLaneIsDropped()
    {
        Fly("TiltPad");
        // Lanes are at -4, 0 and 4, and a left swipe in the left lane must leave isLeftSwipe
        // cleared.
        Lane(-200, -4);
        Lane(-200, -4);
        Assert.False(cat.isLeftSwipe);
        Lane(200, 0);
        Lane(200, 4);
        Lane(-200, 0);
    }

    [Fact]
    public void ATouchSlowerThanPoint7SecondsOrShorterThan50PixelsIsNoSwipe()
    {
        Fly("TiltPad");
        // A drag held 0.7 seconds and a 45 pixel swipe must not count as swipes, but 55 pixels
        // must.
        Engine.Touch(new Vector2(240, 400));
        Engine.Drag(new Vector2(40, 400));
        Engine.Run(0.7f);
        Engine.Lift();
        Swipe(-45, 0);
        Assert.False(cat.isLeftSwipe);
        Swipe(-55, 0);
        Assert.True(cat.isLeftSwipe);
    }

    [Fact]
    public void VerticalSwipesAreIgnoredDuringAPowerUpOrEndInItWithoutCuttingItAndWithoutBoostsThePadDoesNothing()
    {
        Fly("TiltPad");
        cat.StartCoroutine(cat.PowerUp());
        Swipe(0, 200);
        Swipe(0, -200);
        Assert.False(cat.isVerticalUpSwipe || cat.isVerticalDownSwipe);
        // Vertical swipes made during a power-up are dropped, so the climb stays 26. A swipe made
        // before the power-up gives 31 or 21, adding or removing the 5 a second seen in J3.
        Assert.Equal(26, Climb(1), 1);

        foreach (float dy in new[] { 200f, -200f })
        {
            Engine.Run(2.5f);
            Swipe(0, dy);
            Engine.Frame();
            cat.StartCoroutine(cat.PowerUp());
            Engine.Run(0.6f);
            Assert.Equal(dy > 0 ? 31 : 21, Climb(1), 1);
        }

        Engine.Run(3);
        cat.extraBoost = 0;
        Engine.Touch(At("PowerPad"));
        Engine.Frame();
        Assert.False(cat.powerUp);
        Assert.Equal(10, Climb(1), 1);
    }

    [Fact]
    public void AnEagleIsPlacedAgainOnlyOnceThePlayerIsMoreThan6AboveIt()
    {
        Fly("TiltPad");
        Transform eagle = manager.enemyPool[0].enemyTransform;
        // At 5.9 below the cat the eagle stays put. At 6.1 below, it must be moved more than 29
        // above the cat.
        eagle.position = new Vector3(-4, player.position.y - 5.9f, 0);
        float y = eagle.position.y;
        manager.MoveLeftWAll(false);
        Assert.Equal(y, eagle.position.y);
        eagle.position = new Vector3(-4, player.position.y - 6.1f, 0);
        manager.MoveLeftWAll(false);
        Assert.True(eagle.position.y > player.position.y + 29);
    }
}
