using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, at the menu, and drives it with typed commands;
/// what the game prints is kept for the test to read.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(printed);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Host.Open("menu");
    }

    public void Dispose() => Console.SetOut(console);

    protected string Printed => printed.ToString();

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    /// <summary>Loads a level and waits out its 3-2-1 countdown.</summary>
    protected static void Play(string scene) => Run("scene " + scene, "wait 3.1");

    protected static T Get<T>(string path) => GameObject.Find(path).GetComponent<T>();

    protected static GameManager Game => Get<GameManager>("GameManager");

    protected static int Count(string name) => Engine.Roots.Count(o => o.name == name);
}

public static class Frames
{
    /// <summary>Runs frames until the condition holds, for at most five seconds.</summary>
    public static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 300 && !condition(); i++)
            Host.Run("wait 0.0167");
        Assert.True(condition());
    }
}
