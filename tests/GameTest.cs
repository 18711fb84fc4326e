using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new game, played through the start's own events, with what it prints caught.</summary>
public abstract class GameTest
{
    protected const float Frame = 1f / 60;

    readonly StringWriter output = new StringWriter();
    protected readonly Game game;

    protected GameTest()
    {
        Console.SetOut(output);
        game = new Game();
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) {
            game.Run(line);
        }
    }

    // Level_1 after its first frame, so that every script has started.
    protected void Level()
    {
        Run("click Level_1", "frames 1");
    }

    protected string[] Printed => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    protected int Count(string line) => Printed.Count(l => l == line);

    protected GameObject Object(string name) => game.Find(name);

    protected T Script<T>(string name) => Object(name).GetComponent<T>();

    protected bool Active(string name) => Object(name).activeSelf;

    protected bool Playing(string name, int sound) => Object(name).GetComponents<AudioSource>()[sound].isPlaying;

    protected string Material(string name) => Script<Renderer>(name).material?.name;

    protected bool Shown(string name) => Script<Renderer>(name).enabled && Script<Collider>(name).enabled;

    protected Vector3 Velocity(string name) => Script<Rigidbody>(name).velocity;

    protected Vector3 Position(string name) => Object(name).transform.position;

    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 3);
}
