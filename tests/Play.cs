using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player on typed commands, as a fresh start of the game, and returns its lines.</summary>
public static class Play
{
    public static string[] Run(string scene, params object[] commands) { return Run(null, scene, commands); }

    /// <summary>As Run, with the game's state set first, as an earlier part of the game would leave it.</summary>
    /// <summary>Commands are lines, or arrays of lines such as a Drag.</summary>
    public static string[] Run(Action<GameManager> setup, string scene, params object[] commands)
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AdsHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        setup?.Invoke(GameManager.Instance);
        StringWriter output = new StringWriter();
        List<string> input = new List<string>();
        foreach (object command in commands)
        {
            if (command is string[] many) input.AddRange(many);
            else input.Add((string)command);
        }
        Game.Run(new StringReader(string.Join("\n", input)), output, scene);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>The lines that start with the text, in order.</summary>
    public static List<string> Lines(string[] lines, string start)
    {
        return new List<string>(Array.FindAll(lines, line => line.StartsWith(start)));
    }

    /// <summary>The only line that starts with the text.</summary>
    public static string Line(string[] lines, string start) { return Assert.Single(Lines(lines, start)); }

    /// <summary>A drag: press on the object, move to X,Y, hold for the given seconds, release.</summary>
    public static string[] Drag(string name, float x, float y, float hold = 0f)
    {
        return new[] { "press " + name, FormattableString.Invariant($"move {x} {y}"), FormattableString.Invariant($"wait {hold}"), "release" };
    }

    public static tk2dSprite Sprite(string name) { return Engine.Lookup(name).GetComponent<tk2dSprite>(); }
}
