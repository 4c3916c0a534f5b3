/*
 * Builds the test world in code: two rooms, each an InteractiveSystem on an inactive object with a
 * play-area collider, a camera and a ground, and a Kitchen filled with the game's entities. The
 * Add, Room, Glass, Sound and Art helpers create, parent and place the objects and set their
 * fields while the rooms are still inactive. The VegFood template is registered first. Dining is
 * built next so the kitchen door can point to it and to its spawn point. SceneManager.SetScene
 * shows the kitchen last.
 */
using Core.Enitites;
using Core.Enitites.Character;
using Core.Systems;
using Core.UI;
using Restaurant;
using UnityEngine;

/// <summary>
/// What the Unity scene would hold: the Kitchen with one of each object (two glasses), and the hidden
/// Dining room that the door leads to. The kitchen is shown through SceneManager.SetScene.
/// </summary>
public static class KitchenScene
{
    /// <summary>
    /// Returns the kitchen first and the dining room second; Host picks the shown room by which one
    /// is active, and SetScene decides that.
    /// </summary>
    public static InteractiveSystem[] Build()
    {
        // VegFood is a parentless template: Register marks it as an asset so it stays outside both
        // rooms, and Resources.Load("VegFood") hands it back, for instance to PrepareFood, which
        // instantiates it and needs its IOFood.
        GameObject vegFood = Add("VegFood", null, 0, 0, 0, 0.8f, 0.6f);
        vegFood.AddComponent<SpriteRenderer>();
        vegFood.AddComponent<IOFood>();
        Resources.Register("VegFood", vegFood);

        // Dining must exist before the kitchen's door is made, since the door takes its
        // InteractiveSystem and spawn point.
        InteractiveSystem dining = Room("Dining");
        Add<IEMainGround>("Ground", dining.transform, 0, 0, 0);
        Transform spawnPoint = Add("Spawn", dining.transform, 0, -1, 0).transform;

        InteractiveSystem kitchen = Room("Kitchen");
        Transform room = kitchen.transform;
        Add<IEMainGround>("Ground", room, 0, 0, 0);
        // The mouth needs an Animator because IEMouth.Init fetches one and OnDrinkableHover plays
        // "Drink" on it.
        Add<IEMouth>("Mouth", room, -5, 3, 1, 1.5f, 1).gameObject.AddComponent<Animator>();
        Add<IOWaterTap>("WaterTap", room, -2.5f, 3.5f, 1, 1, 1);

        // The final true adds a SpriteRenderer before the component, for objects whose sprite
        // fields are set just below.
        IOJuiceMachine machine = Add<IOJuiceMachine>("JuiceMachine", room, 2.5f, 3, 1, 2, 3, true);
        machine.defaultLED = Art("led off");
        machine.greenLED = Art("led green");
        machine.baseLine = new Vector3(0, -1.5f, -0.1f);
        // With no size given, Add gives JuiceAnimation no collider; the same goes for DiscoLight.
        machine.juiceAnimation = Add<IOOnTapAnimation>("JuiceAnimation", machine.transform, 0, 1, 0);

        IOSceneSwitch door = Add<IOSceneSwitch>("Door", room, 5.3f, 3.5f, 1, 1, 2);
        door.targetScene = dining;
        door.spawnPoint = spawnPoint;

        Add<IOChoppingPad>("Pad", room, -4, -3.5f, 1, 3, 0.4f).baseLine = new Vector3(0, 0.2f, -0.1f);

        IOSaltSprinkler salt = Add<IOSaltSprinkler>("Salt", room, -5, 0.5f, 0, 0.5f, 1);
        salt.rotate = new Vector3(0, 0, -45);
        salt.flowAnimation = new Vector3(0, 0.7f, 0);
        Sound("Sound", salt.transform, "Audio/salt", true).gameObject.SetActive(false);

        IOCup cup = Add<IOCup>("Cup", room, -3.5f, 0.5f, 0, 0.6f, 0.8f, true);
        cup.empty = Art("cup empty");
        cup.filled = Art("cup filled");
        Add<IOJuiceGlass>("JuiceGlass", room, -2.5f, 0.5f, 0, 0.5f, 0.8f);

        IOCandle candle = Add<IOCandle>("Candle", room, 4, 0.5f, 0, 0.4f, 1, true);
        candle.on = Art("candle on");
        candle.off = Art("candle off");
        candle.gameObject.AddComponent<Animator>();

        IOOnTapAnimation radio = Add<IOOnTapAnimation>("Radio", room, 5.3f, 0.5f, 0, 0.8f, 0.8f, true);
        Sound(null, radio.transform, "Audio/music", false);

        IOCookingPot pot = Add<IOCookingPot>("Pot", room, -1.5f, 1.5f, 0, 1.2f, 0.8f);
        pot.gameObject.AddComponent<Animator>();
        // Sound sets loop to match playOnAwake, which is false here, so the pot's looping has to
        // be turned on after the call returns.
        Sound(null, pot.transform, "Audio/boiling", false).loop = true;

        IORotateBottle bottle = Add<IORotateBottle>("Bottle", room, 0.6f, 1.6f, 0, 0.6f, 1.6f);
        bottle.liquidColor = Color.red;
        bottle.rotate = new Vector3(0, 0, 150);
        bottle.waterFallZ = 30;
        bottle.flowAnimation = new Vector3(0, 1.4f, 0);
        Add("LidCollider", bottle.transform, 0, 1.4f, 0, 0.6f, 0.4f);

        Glass("Glass", room, 0);
        Glass("Glass2", room, 0.6f);
        Add<IOCooking>("Cooking", room, -2, -1, 0, 0.8f, 0.8f);
        Add<IODiscoLight>("DiscoLight", room, 0, 4.5f, 1);

        Add<IOFish>("Fish", room, -1.5f, -3.5f, 0, 0.8f, 0.5f);
        Add<IOEgg>("Egg", room, -1.5f, -2.3f, 0, 0.4f, 0.5f);
        Add<IOBroccoli>("Broccoli", room, -0.5f, -3.5f, 0, 0.6f, 0.6f);
        Add<IOCabbage>("Cabbage", room, 0.5f, -3.5f, 0, 0.6f, 0.6f);
        Add<IOBrinjal>("Brinjal", room, 1.5f, -3.5f, 0, 0.6f, 0.6f);
        Add<IOTomato>("Tomato", room, 2.5f, -3.5f, 0, 0.6f, 0.6f);
        Add<IOPreparable>("Potato", room, 3.5f, -3.5f, 0, 0.6f, 0.6f);
        IOFruit apple = Add<IOFruit>("Apple", room, 4.5f, -3.5f, 0, 0.6f, 0.6f);
        apple.slicedPrefabName = "AppleSlices";
        apple.fruitJuiceColor = Color.red;
        Add<IOFood>("Pizza", room, 5.5f, -3.5f, 0, 0.8f, 0.4f);

        SceneManager.SetScene(kitchen);
        return new[] { kitchen, dining };
    }

    /// <summary>
    /// A hidden room: its play area is 12 x 10 around the origin, seen by a camera of size 5.
    /// </summary>
    static InteractiveSystem Room(string name)
    {
        // The room starts inactive, and the stub's frame loop skips inactive objects, so nothing
        // under it starts or updates until SetScene activates it.
        GameObject room = new GameObject(name);
        room.SetActive(false);
        room.AddComponent<BoxCollider2D>().size = new Vector2(12, 10);
        InteractiveSystem system = room.AddComponent<InteractiveSystem>();
        system.Camera = Add<Camera>("Camera", room.transform, 0, 0, -10);
        return system;
    }

    static void Glass(string name, Transform room, float x)
    {
        Transform glass = Add<IOGlass>(name, room, x, -1, 0, 0.6f, 1).transform;
        // The child must be named "filler" because IOLiquidCarrier.FillLiquid finds it by that
        // name. It starts as transparent black, so FillWater with amount 1 turns it straight to
        // the tap's (0.6, 0.85, 1, 0.6).
        Add<SpriteRenderer>("filler", glass, 0, 0, 0).color = new Color(0, 0, 0, 0);
    }

    static AudioSource Sound(string name, Transform owner, string clip, bool playOnAwake)
    {
        // A null name puts the AudioSource on the owner itself, as for the radio and pot;
        // otherwise it goes on a new child at the owner's origin.
        AudioSource source = name == null ? owner.gameObject.AddComponent<AudioSource>() : Add<AudioSource>(name, owner, 0, 0, 0);
        // No clip is registered, so Load returns a placeholder AudioClip named after the path, and
        // that name is what Host's show prints while it plays.
        source.clip = Resources.Load<AudioClip>(clip);
        source.playOnAwake = playOnAwake;
        source.loop = playOnAwake;
        return source;
    }

    static Sprite Art(string name)
    {
        // Sprites are bare placeholders that carry only a name, which Host's show prints.
        return new Sprite { name = name };
    }

    /// <summary>
    /// Returns the new component rather than the object, so callers can set its fields directly.
    /// </summary>
    static T Add<T>(string name, Transform parent, float x, float y, float z, float width = 0, float height = 0, bool sprite = false) where T : Component
    {
        GameObject item = Add(name, parent, x, y, z, width, height);
        if (sprite)
        {
            item.AddComponent<SpriteRenderer>();
        }
        return item.AddComponent<T>();
    }

    /// <summary>
    /// The position is local to the parent; a null parent leaves the object at the root, as VegFood
    /// is. A collider is added only for a positive width, so a height alone does nothing: width 0
    /// with height 2 gives no collider.
    /// </summary>
    static GameObject Add(string name, Transform parent, float x, float y, float z, float width = 0, float height = 0)
    {
        GameObject item = new GameObject(name);
        item.transform.SetParent(parent);
        item.transform.localPosition = new Vector3(x, y, z);
        if (width > 0)
        {
            item.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
        return item;
    }
}
