/*
 * Plays cooking, eating, drinking and delivery gestures through the kitchen host, then checks
 * positions, sprites, colours, animator states, sounds and analytics events; a last test checks
 * the Library extension helpers. Play runs each gesture line in order, so every assertion sees the
 * state left by all earlier lines of its test.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Enitites;
using Core.Enitites.Character;
using Core.Systems;
using Library.Extensions;
using Restaurant;
using UnityEngine;
using Xunit;
using ZENDAROPlugin;

public class MealTests : KitchenTest
{
    [Fact]
    public void TomatoOnBrinjalMakesVegFoodAndTheBrinjalComesBack()
    {
        IOBrinjal brinjal = Get<IOBrinjal>("Brinjal");
        IOTomato tomato = Get<IOTomato>("Tomato");
        Vector2 start = brinjal.Position;

        Play("drag Potato Brinjal");
        // Potato on brinjal makes nothing, so the count stays at the one food already in the
        // scene.
        Assert.Single(host.Shown.GetComponentsInChildren<IOFood>());

        Play("drag Tomato Brinjal");
        // The stub Instantiate appends "(Clone)" to the copied object's name.
        IOFood vegFood = Get<IOFood>("VegFood(Clone)");
        Assert.True(vegFood.isCreated);
        Assert.Same(host.Shown, vegFood.iSystem);
        Near(start, vegFood.Position);
        // The stub's bool conversion is false once the tomato has been destroyed.
        Assert.False(tomato);
        // The brinjal is moved to y -25 and, after five seconds, is back at its start.
        Assert.Equal(-25, brinjal.Position.y);

        Play("wait 5");
        Near(start, brinjal.Position);
    }

    [Fact]
    public void MouthEatsFoodThatComesBackAndDestroysMadeFood()
    {
        string[] eatables = { "Fish", "Egg", "Apple", "Broccoli", "Cabbage" };
        // The cast to Vector2 drops z, so the later return checks ignore depth.
        Dictionary<string, Vector2> starts = eatables.ToDictionary(name => name, name => (Vector2)Get<IObject>(name).Position);
        Vector2 pizzaStart = Get<IOFood>("Pizza").Position;

        Play("drag Tomato Brinjal", "drag VegFood(Clone) Mouth");
        Assert.Single(host.Shown.GetComponentsInChildren<IOFood>());
        Play("drag Pizza Mouth");
        // Pizza, a food already in the scene, is deactivated rather than destroyed, and after five
        // seconds it is active again at its start.
        Assert.False(Get<IOFood>("Pizza").gameObject.activeSelf);
        foreach (string name in eatables)
        {
            Play("drag " + name + " Mouth");
            Assert.Equal(-25, Get<IObject>(name).Position.y);
        }

        Play("wait 5");
        foreach (string name in eatables)
        {
            Near(starts[name], Get<IObject>(name).Position);
        }
        Assert.True(Get<IOFood>("Pizza").gameObject.activeSelf);
        Near(pizzaStart, Get<IOFood>("Pizza").Position);
    }

    [Fact]
    public void FilledGlassHeldOverTheMouthIsDrunk()
    {
        SpriteRenderer filler = Get<IOGlass>("Glass").transform.Find("filler").GetComponent<SpriteRenderer>();
        Color water = Get<IOWaterTap>("WaterTap").GetLiquidColor();

        Play("hold Glass2 Mouth 2");
        // An unfilled glass leaves the stub Animator's state at null, as no state has been played.
        Assert.Null(Get<Animator>("Mouth").state);

        // Filling takes 0.2 s under the tap; one second over the mouth does not drink, while two
        // seconds below do.
        Play("hold Glass WaterTap 0.2", "hold Glass Mouth 1", "drag Glass 0,-1", "wait 1");
        Assert.Equal(water, filler.color);

        Play("hold Glass Mouth 2");
        Assert.Equal(new Color(0, 0, 0, 0), filler.color);
        Assert.Equal("Drink", Get<Animator>("Mouth").state);
    }

    [Fact]
    public void CupShowsFilledASecondLater()
    {
        IOCup cup = Get<IOCup>("Cup");

        Play("call Cup filledCup", "wait 0.9");
        // At 0.9 s the cup still shows empty; at 1.0 s it shows filled.
        Assert.Same(cup.empty, Get<SpriteRenderer>("Cup").sprite);
        Play("wait 0.1");
        Assert.Same(cup.filled, Get<SpriteRenderer>("Cup").sprite);
    }

    [Fact]
    public void CookingPotAnimatesAndSoundsWhileCooking()
    {
        Play("call Pot StartCookingAnimation");
        // The expected state name is spelled as the pot plays it.
        Assert.Equal("CoockingPotAnimation", Get<Animator>("Pot").state);
        // The stub's isPlaying also needs the pot's object to be active.
        Assert.True(Get<AudioSource>("Pot").isPlaying);

        Play("call Pot StopCookingAnimation");
        Assert.Equal("Idle", Get<Animator>("Pot").state);
        Assert.False(Get<AudioSource>("Pot").isPlaying);
    }

    [Fact]
    public void DoorTakesItsParcelsToTheDiningRoom()
    {
        InteractiveSystem dining = Get<InteractiveSystem>("Dining");
        Vector3 spawn = Get<Transform>("Spawn").position;

        Play("call Door SendParcel Fish", "call Door SendParcel Apple", "call Door Switch");
        Assert.True(dining.gameObject.activeSelf);
        Assert.False(Get<InteractiveSystem>("Kitchen").gameObject.activeSelf);
        // Each analytics event is kept as its name followed by its parameters.
        Assert.Equal(new[] { "Switch Scene", "Scene", "Dining" }, PluginManager.Instance.analytics.events.Last());
        foreach (IObject parcel in new IObject[] { Get<IOFish>("Fish"), Get<IOFruit>("Apple") })
        {
            Assert.Same(dining.transform, parcel.Parent);
            Assert.Same(dining, parcel.iSystem);
            // Parcels land within 2 units of the spawn point on x and y, and their depth comes
            // from the dining ground's order for their bottom edge.
            Assert.InRange(parcel.Position.x - spawn.x, -2, 2);
            Assert.InRange(parcel.Position.y - spawn.y, -2, 2);
            Near(dining.ground.GetZOrder(parcel.Bottom), parcel.Position.z);
        }

        Vector2 fish = Get<IOFish>("Fish").Position;
        // A second Switch keeps the dining room shown and leaves the fish where it was.
        Play("call Door Switch");
        Assert.True(dining.gameObject.activeSelf);
        Near(fish, Get<IOFish>("Fish").Position);
    }

    [Fact]
    public void LibraryExtensionsFollowTheirRules()
    {
        Vector3 point = new Vector3(1, 2, 3);
        Assert.Equal(new Vector3(1, 2, 9), point.SetZ(9));
        Assert.Equal(new Vector3(4, 5, 6), point.SetXYZ(4, 5, 6));
        Assert.Equal(new Vector2(7, 8), new Vector2(1, 2).SetXY(7, 8));
        Assert.Equal(point, point.Clone());

        EasingFunction.Function linear = (start, end, value) => start + (end - start) * value;
        // Progress is clamped: unclamped, 1.5 would give x = 0 + 10 * 1.5 = 15 and -0.2 would give
        // x = 10 * -0.2 = -2, but the results are the end and the start.
        Assert.Equal(new Vector3(10, 0, 4), Vector3Extension.Lerp(new Vector3(0, 10, 4), new Vector3(10, 0, 4), 1.5f, linear));
        Assert.Equal(new Vector2(0, 10), Vector2Extension.Lerp(new Vector2(0, 10), new Vector2(10, 0), -0.2f, linear));
        Vector3 eased = Vector3Extension.Lerp(Vector3.zero, new Vector3(2, 4, 8), 0.5f, EasingFunction.EaseOutBounce);
        // Easing is applied to each axis separately.
        Assert.Equal(new Vector3(EasingFunction.EaseOutBounce(0, 2, 0.5f), EasingFunction.EaseOutBounce(0, 4, 0.5f), EasingFunction.EaseOutBounce(0, 8, 0.5f)), eased);

        Dictionary<string, int> counts = new Dictionary<string, int>();
        counts.AddSafe("fish", 1);
        // AddSafe on an existing key replaces the value, so 2 replaces 1.
        counts.AddSafe("fish", 2);
        Assert.Equal(2, counts["fish"]);
        // GetSafe returns the given default for a missing key.
        Assert.Equal(-1, counts.GetSafe("egg", -1));

        // The analytics name joins the names from the root down with dots.
        Assert.Equal("Kitchen.Glass.filler", Get<SpriteRenderer>("filler").GetAnalyticsName());
    }
}
