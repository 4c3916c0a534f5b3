/*
 * Tests the kitchen's pointer handling by driving scripted drag, hold, tap and call commands
 * through Play and then checking item positions, parents, sprites, colours, animator states and
 * heard sounds. Each test reads objects by name with Get, runs one or more Play steps, and asserts
 * on the scene those steps leave behind. Several tests rely on step order, for example freeing a
 * slot before another item may take it.
 */
using Core.Enitites;
using Restaurant;
using UnityEngine;
using Xunit;

public class PointerTests : KitchenTest
{
    [Fact]
    public void GroundBouncesItemsBackInsideAndKeepsThoseDroppedInside()
    {
        // Glass, Cup and Glass2 are dropped past the play area and pushed back, so Glass dropped
        // at x -7 ends with its left edge at -6; JuiceGlass is dropped inside and must stay where
        // it was put.
        Play("drag Glass -7,0", "drag Cup 7,0", "drag Glass2 0,-6", "drag JuiceGlass 1,0");

        Near(-6, Get<IOGlass>("Glass").Left);
        Near(6, Get<IOCup>("Cup").Right);
        Near(-5, Get<IOGlass>("Glass2").Bottom);
        Assert.True(Heard("sound: Audio/ceramic_impact"));
        IOJuiceGlass juiceGlass = Get<IOJuiceGlass>("JuiceGlass");
        Near(new Vector2(1, 0), juiceGlass.Position);
        // The dropped item's depth must equal what the ground's GetZOrder gives for that item's
        // bottom edge.
        Near(Get<IEMainGround>("Ground").GetZOrder(juiceGlass.Bottom), juiceGlass.Position.z);
    }

    [Fact]
    public void ChoppingPadHoldsOneItemOnItsBaselineWhileItIsSliceable()
    {
        IOChoppingPad pad = Get<IOChoppingPad>("Pad");
        // The pad's baseline is a local point, so it is turned into a world y to compare with each
        // item's Bottom.
        float baseline = pad.transform.TransformPoint(pad.baseLine).y;

        // Pizza is refused: it stays not sliceable and the pad gains no child.
        Play("drag Pizza Pad");
        Assert.False(Get<IOFood>("Pizza").isSliceable);
        Assert.Equal(0, pad.transform.childCount);

        // With Fish already on the pad, Broccoli is refused, so the pad holds one item at a time.
        Play("drag Fish Pad", "drag Broccoli Pad");
        Assert.Same(pad.transform, Get<IOFish>("Fish").Parent);
        Assert.NotSame(pad.transform, Get<IOBroccoli>("Broccoli").Parent);
        Assert.False(Get<IOBroccoli>("Broccoli").isSliceable);
        // Fish is moved off so the pad is empty before the loop starts.
        Play("drag Fish 0,-2");

        foreach (string name in new[] { "Fish", "Broccoli", "Cabbage", "Brinjal", "Apple" })
        {
            Play("drag " + name + " Pad");
            IObject item = Get<IObject>(name);
            // Read through dynamic so one loop can check isSliceable on every item type.
            Assert.True(((dynamic)item).isSliceable);
            Assert.Same(pad.transform, item.Parent);
            Near(baseline, item.Bottom);

            // Each item is dragged off again, which clears its sliceable flag and frees the pad
            // for the next name.
            Play("drag " + name + " 0,-2");
            Assert.False(((dynamic)item).isSliceable);
        }
    }

    [Fact]
    public void WaterTapFillsAGlassHeldUnderIt()
    {
        Play("hold Glass WaterTap 0.2");

        // After the hold, the glass filler takes the tap's liquid colour.
        Assert.Equal(Get<IOWaterTap>("WaterTap").GetLiquidColor(), Get<SpriteRenderer>("filler").color);
    }

    [Fact]
    public void JuiceMachineDocksOneGlassAndFillsItOnTap()
    {
        IOJuiceMachine machine = Get<IOJuiceMachine>("JuiceMachine");
        SpriteRenderer led = Get<SpriteRenderer>("JuiceMachine");

        // Tapping an empty machine leaves the default LED, and a Cup dropped near it is not
        // docked.
        Play("tap JuiceMachine", "drag Cup 2,4");
        Assert.Same(machine.defaultLED, led.sprite);
        Assert.NotSame(machine.transform, Get<IOCup>("Cup").Parent);

        // Glass docks on the machine's baseline; Glass2 is refused while the slot is taken.
        Play("drag Glass JuiceMachine", "drag Glass2 3,4");
        IOGlass glass = Get<IOGlass>("Glass");
        Assert.Same(machine.transform, glass.Parent);
        Near(machine.transform.TransformPoint(machine.baseLine).y, glass.Bottom);
        Assert.NotSame(machine.transform, Get<IOGlass>("Glass2").Parent);

        // Tapping with a docked glass lights the green LED, plays the sound, fires the animator
        // trigger and fills the glass yellow.
        Play("tap JuiceMachine");
        Assert.Same(machine.greenLED, led.sprite);
        Assert.True(Heard("sound: Audio/coffee machine"));
        Assert.Equal("isClicked", Get<Animator>("JuiceAnimation").trigger);
        Assert.Equal(Color.yellow, glass.transform.Find("filler").GetComponent<SpriteRenderer>().color);

        // Taking Glass away frees the slot, so Glass2 can then dock.
        Play("drag Glass 0,-1", "drag Glass2 JuiceMachine");
        Assert.Same(machine.transform, Get<IOGlass>("Glass2").Parent);
    }

    [Fact]
    public void BottlePoursIntoTheNearestGlassWhileItIsHeld()
    {
        IORotateBottle bottle = Get<IORotateBottle>("Bottle");
        Transform waterfall = bottle.transform.Find("waterfall(Clone)");
        Transform sound = bottle.transform.Find("Sound");

        // Held near Glass, the bottle tilts, enables its lid collider, stream and sound, and only
        // Glass gets the liquid colour; Glass2 stays fully transparent.
        Play("hold Bottle 0.85,0 0.5");
        Assert.True(bottle.transform.rotation == Quaternion.Euler(bottle.rotate));
        Assert.True(Get<BoxCollider2D>("LidCollider").enabled);
        Assert.True(waterfall.gameObject.activeSelf);
        Assert.True(sound.gameObject.activeSelf);
        Assert.True(Heard("sound: Audio/WaterPour"));
        Assert.Equal(bottle.liquidColor, Get<IOGlass>("Glass").transform.Find("filler").GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color(0, 0, 0, 0), Get<IOGlass>("Glass2").transform.Find("filler").GetComponent<SpriteRenderer>().color);

        // Held away from the glasses, the stream and sound stop although the bottle is still held.
        Play("hold Bottle 0.5,2.5 2");
        Assert.False(waterfall.gameObject.activeSelf);
        Assert.False(sound.gameObject.activeSelf);

        // Releasing the bottle restores its rotation and turns the lid collider off.
        Play("drag Bottle 0.85,0");
        Assert.True(bottle.transform.rotation == Quaternion.identity);
        Assert.False(Get<BoxCollider2D>("LidCollider").enabled);
        Assert.False(waterfall.gameObject.activeSelf);
        Assert.False(sound.gameObject.activeSelf);
    }

    [Fact]
    public void SaltTiltsAndSprinklesWhileItIsHeld()
    {
        IOSaltSprinkler salt = Get<IOSaltSprinkler>("Salt");

        Play("hold Salt Salt 0.2");
        // The sprinkle object is looked up only after the hold, which is when it is expected to
        // exist.
        Animator sprinkle = salt.transform.Find("Salt(Clone)").GetComponent<Animator>();
        Assert.True(salt.transform.rotation == Quaternion.Euler(salt.rotate));
        Assert.True(Get<AudioSource>("Sound").isPlaying);
        Assert.True(Heard("sound: Audio/salt"));
        Assert.Equal("SaltAnimation", sprinkle.state);
        Assert.Equal(salt.flowAnimation, sprinkle.transform.localPosition);

        // Releasing brings back the upright pose, stops the sound and returns the animator to
        // "Idel", spelled as the state is named.
        Play("drag Salt Salt");
        Assert.True(salt.transform.rotation == Quaternion.identity);
        Assert.False(Get<AudioSource>("Sound").isPlaying);
        Assert.Equal("Idel", sprinkle.state);
    }

    [Fact]
    public void CandleGoesOutAndIsLitAgainOnTaps()
    {
        IOCandle candle = Get<IOCandle>("Candle");

        Play("tap Candle");
        Assert.Same(candle.off, Get<SpriteRenderer>("Candle").sprite);
        Assert.Equal("CandleAnimation", Get<Animator>("Candle").state);
        Assert.True(Heard("sound: Audio/candle click"));

        // A second tap switches the candle back to its on sprite and the Idle state.
        Play("tap Candle");
        Assert.Same(candle.on, Get<SpriteRenderer>("Candle").sprite);
        Assert.Equal("Idle", Get<Animator>("Candle").state);
    }

    [Fact]
    public void TapAnimationTriggersAndPlaysItsClip()
    {
        // SetTintColor gets 1 0 0 1, which the test expects to come out as red.
        Play("tap Radio", "call Radio SetTintColor 1 0 0 1");

        Assert.Equal("isClicked", Get<Animator>("Radio").trigger);
        Assert.True(Heard("sound: Audio/music"));
        Assert.Equal(Color.red, Get<SpriteRenderer>("Radio").color);
    }

    [Fact]
    public void PinnedFoodCannotBeDragged()
    {
        foreach (string name in new[] { "Fish", "Apple", "Pizza" })
        {
            Vector2 start = Get<IObject>(name).Position;
            // While static, dragging to the origin leaves the item where it started; once static
            // is off, the same drag moves it.
            Play("call " + name + " SetStatic true", "drag " + name + " 0,0");
            Near(start, Get<IObject>(name).Position);

            Play("call " + name + " SetStatic false", "drag " + name + " 0,0");
            Near(new Vector2(0, 0), Get<IObject>(name).Position);
        }
    }

    [Fact]
    public void CookingTakesAnythingAndTheJuiceGlassIsAProp()
    {
        // Cooking accepts Fish, and the JuiceGlass stays exactly where it is dropped.
        Play("call Cooking OnHandleInteractee Fish", "drag JuiceGlass -3,-2");

        Assert.True(Heard("Cooking.OnHandleInteractee: True"));
        Near(new Vector2(-3, -2), Get<IOJuiceGlass>("JuiceGlass").Position);
    }
}
