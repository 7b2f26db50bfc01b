/*
 * Drives the engine from text: Run resets the engine, gives it the output, scene list and builder,
 * loads the requested scene, then passes each trimmed line to Command until input ends or a frame
 * sets quit. Each command sets pointer, mouse or key state that Engine.Step reads, then steps
 * frames at 60 a second, so durations in seconds are rounded to frame counts; show prints one
 * object's state without stepping.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part of the engine: loads the first scene, then turns each typed command into frames
/// and input (presses, drags, keys). Standard input and the tests go through Run alike.
/// </summary>
public static class Game
{
    public static void Run(TextReader input, TextWriter output, string scene)
    {
        // Reset comes first so that objects, coroutines, input flags and quit from an earlier Run
        // are cleared; the fields set after it are not touched by Reset.
        Engine.Reset();
        Engine.Out = output;
        Engine.BuildSettings = Scenes.BuildSettings;
        Engine.SceneBuilder = Scenes.Build;
        // A number is taken as a build index and anything else as a scene name: "4" and "Scene3"
        // both give 4, and an unknown name gives -1, which the check below rejects.
        int index = int.TryParse(scene, out int number) ? number : Array.IndexOf(Scenes.BuildSettings, scene);
        if (index < 0 || index >= Scenes.BuildSettings.Length)
        {
            output.WriteLine("error no scene " + scene);
            return;
        }
        Engine.Load(index);
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            Command(line.Trim(), output);
        }
        if (Engine.quit) output.WriteLine("quit");
    }

    static void Command(string line, TextWriter output)
    {
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (verb)
        {
            case "":
                break;
            case "wait":
                // Seconds become whole frames: "wait 0.5" steps 30 frames.
                Frames(Seconds(Number(words[0])));
                break;
            case "click":
                // A click takes two frames: OnMouseDown is sent on the first and OnMouseUp on the
                // second.
                Press(rest);
                Release();
                break;
            case "press":
                Press(rest);
                break;
            case "move":
                Move(Number(words[0]), Number(words[1]), words.Length > 2 ? Number(words[2]) : 0.5f);
                break;
            case "release":
                Release();
                break;
            case "key":
                // Step clears keys after the frame, so the key counts as down for this one frame
                // only.
                Engine.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                Frames(1);
                break;
            case "flip":
                // The message is sent at once, with no frame stepped.
                GameObject.Find("Book").SendMessage("OnFliped_Fun");
                break;
            case "show":
                output.WriteLine(Show(rest));
                break;
            default:
                output.WriteLine("error unknown command " + verb);
                break;
        }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static int Seconds(float seconds) { return (int)Math.Round(seconds * 60f); }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
    }

    static void Press(string name)
    {
        GameObject target = GameObject.Find(name);
        // With no object, the pointer stays where it was and pressTarget is null, so Step presses
        // nothing.
        if (target != null) Engine.pointer = target.transform.position;
        Engine.pressTarget = target;
        Engine.mouseDown = true;
        Engine.mouseHeld = true;
        Frames(1);
    }

    static void Move(float x, float y, float seconds)
    {
        Vector3 start = Engine.pointer;
        Vector3 end = new Vector3(x, y, start.z);
        int count = Math.Max(1, Seconds(seconds));
        for (int i = 1; i <= count && !Engine.quit; i++)
        {
            // i starts at 1, so the last frame lands exactly on the end point; of 30 frames, the
            // 15th is halfway.
            Engine.pointer = start + (end - start) * ((float)i / count);
            Engine.Step();
        }
    }

    static void Release()
    {
        // Held is cleared first, so the release frame sends OnMouseUp and no further OnMouseDrag.
        Engine.mouseHeld = false;
        Engine.mouseUp = true;
        Frames(1);
    }

    /// <summary>One line: position, scale, rotation z, sprite and alpha, playing, button, parent, active.</summary>
    static string Show(string name)
    {
        // Lookup comes first, so an inactive object is shown too, and Find, which can make an
        // object, is only the fallback.
        GameObject go = Engine.Lookup(name) ?? GameObject.Find(name);
        if (go == null) return name + ": none";
        Transform t = go.transform;
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        bool playing = go.GetComponent<AudioSource>().isPlaying || go.GetComponent<ParticleSystem>().isPlaying || go.GetComponent<tk2dSpriteAnimator>().Playing;
        return string.Format(CultureInfo.InvariantCulture,
            "{0}: pos ({1:0.00}, {2:0.00}) scale ({3:0.00}, {4:0.00}) rot {5:0.0} sprite {6} alpha {7:0.00} playing {8} button {9} parent {10} active {11}",
            name, t.position.x, t.position.y, t.localScale.x, t.localScale.y, t.localEulerAngles.z,
            sprite.spriteName ?? "-", sprite.color.a, playing, go.GetComponent<tk2dButton>().enabled,
            t.parent == null ? "-" : t.parent.name, go.activeInHierarchy);
    }
}
