using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player on typed commands, as a fresh start of the game, and returns its lines.</summary>
public static class Play
{
    public static string[] Run(string scene, params string[] commands)
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AdsHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StringWriter output = new StringWriter();
        Game.Run(new StringReader(string.Join("\n", commands)), output, scene);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>The index of the first line that starts with the text, after the given line.</summary>
    public static int Index(string[] lines, string start, int after = -1)
    {
        for (int i = after + 1; i < lines.Length; i++)
        {
            if (lines[i].StartsWith(start)) return i;
        }
        return -1;
    }
}
