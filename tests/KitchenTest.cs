/*
 * Builds a fresh kitchen scene for each test, runs text gestures through the host and keeps the
 * console output so tests can check what was printed. The object list, coroutine list and
 * analytics log are static, so tests run one at a time.
 */
using System;
using System.IO;
using Core.Enitites;
using Core.Systems;
using Restaurant;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh stand-in world with the example's kitchen shown, plays gestures through
/// the example's host, and hears the speaker through the console.
/// </summary>
public abstract class KitchenTest
{
    protected readonly Host host;
    readonly StringWriter speaker = new StringWriter();

    protected KitchenTest()
    {
        PlayerLoop.Reset();
        Console.SetOut(speaker);
        host = new Host(KitchenScene.Build());
    }

    protected void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    protected T Get<T>(string name)
    {
        return host.Get<T>(name);
    }

    protected bool Heard(string line)
    {
        // The newline is appended, so this matches text that ends a printed line; text from the
        // middle of a line does not count.
        return speaker.ToString().Contains(line + Environment.NewLine);
    }

    protected static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
    }

    protected static void Near(Vector2 expected, Vector2 actual)
    {
        // A squared length of 0.0001 is a distance of 0.01, the same tolerance as the float
        // overload.
        Assert.InRange((actual - expected).sqrMagnitude, 0, 0.0001f);
    }
}

public class StartTests : KitchenTest
{
    [Fact]
    public void StartShowsTheKitchenWithEveryEntityStarted()
    {
        InteractiveSystem kitchen = Get<InteractiveSystem>("Kitchen");
        InteractiveSystem dining = Get<InteractiveSystem>("Dining");

        Assert.True(kitchen.gameObject.activeSelf);
        Assert.False(dining.gameObject.activeSelf);
        Assert.All(kitchen.GetComponentsInChildren<IEntity>(), entity => Assert.Same(kitchen, entity.iSystem));
        // Entities of the inactive dining room have no system set yet.
        Assert.Null(dining.transform.Find("Ground").GetComponent<IEntity>().iSystem);
        IOCandle candle = Get<IOCandle>("Candle");
        Assert.Same(candle.on, Get<SpriteRenderer>("Candle").sprite);
        Assert.Same(Get<IOJuiceMachine>("JuiceMachine").greenLED, Get<SpriteRenderer>("JuiceMachine").sprite);
    }
}
