/*
 * Drives the game from standard input: Run turns each line into one or more engine frames with
 * made-up touches, a back-key press, a pause toggle or a printed report. Start must run before any
 * command, since it sizes the screen, registers the scene builders and loads Menu. Frame is the
 * one path into EngineHost.RunFrame, and it clears the touches after each frame, so a touch lasts
 * exactly one frame. Show reads what those frames leave behind (GUI draws, enabled renderers and
 * queued sounds) and empties the sound queue.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the Menu scene, runs frames at 30 a second and turns typed
/// commands into touches, keys and printed screens.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 30f;
    private const int Width = 768;
    private const int Height = 1280;

    public static void Start()
    {
        EngineHost.Init(Width, Height);
        SceneBuilder.Register();
        EngineHost.Load("Menu");
    }

    public static void Main()
    {
        Start();
        string line;
        // The loop stops at the end of input or once the game itself asks to quit; the output of a
        // quit command is still written before the loop breaks.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
            if (line.Trim() == "quit") { break; }
        }
    }

    private static void Frame(params Touch[] touches)
    {
        // Once quit is requested no more frames run, so later commands only change input state.
        if (EngineHost.QuitRequested) { return; }
        EngineHost.Touches = touches;
        EngineHost.RunFrame(FrameTime);
        // Resetting to an empty array keeps a touch from being seen again on the next frame.
        EngineHost.Touches = new Touch[0];
    }

    private static Touch TouchAt(float x, float y, Vector2 delta, TouchPhase phase)
    {
        // Command coordinates grow downward like the GUI's, so y is flipped into the engine's
        // bottom-up touch space: a typed y of 1200 becomes an engine y of 80.
        return new Touch { fingerId = 0, position = new Vector2(x, Height - y), deltaPosition = delta, phase = phase };
    }

    /// <summary>Runs one command line and gives back what it prints.</summary>
    public static string Run(string line)
    {
        var hash = line.IndexOf('#');
        // Anything after '#' is ignored, and words are split on any whitespace with empty entries
        // dropped.
        var words = (hash < 0 ? line : line.Substring(0, hash)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { return string.Empty; }
        // Numbers are parsed with the invariant culture, so '1.5' works whatever the machine's
        // locale; a missing word throws IndexOutOfRangeException.
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "tap":
                // A tap is a Began frame and then an Ended frame at the same point, which
                // GestHelpers.GetTap accepts because the distance is zero.
                Frame(TouchAt(number(1), number(2), Vector2.zero, TouchPhase.Began));
                Frame(TouchAt(number(1), number(2), Vector2.zero, TouchPhase.Ended));
                break;
            case "swipe":
                // Any word other than up, down or left swipes right; up is +40 in engine y.
                var move = words[3] == "up" ? new Vector2(0f, 40f) : words[3] == "down" ? new Vector2(0f, -40f)
                    : words[3] == "left" ? new Vector2(-40f, 0f) : new Vector2(40f, 0f);
                Frame(TouchAt(number(1), number(2), Vector2.zero, TouchPhase.Began));
                // Typed y falls by move.y because typed y grows downward; the 40-pixel move is
                // more than GestHelpers' 20-pixel tap distance, so the end is not read as a tap.
                Frame(TouchAt(number(1) + move.x, number(2) - move.y, move, TouchPhase.Moved));
                Frame(TouchAt(number(1) + move.x, number(2) - move.y, Vector2.zero, TouchPhase.Ended));
                break;
            case "back":
                EngineHost.BackKey = true;
                Frame();
                break;
            case "pause":
            case "resume":
                EngineHost.Pause(words[0] == "pause");
                Frame();
                break;
            case "wait":
                // The count is the seconds divided by the frame time, then rounded: 'wait 1' runs
                // 30 frames and 'wait 0.5' runs 15.
                for (var i = 0; i < Math.Round(number(1) / FrameTime); i++) { Frame(); }
                break;
            case "show":
                return Show();
            case "quit":
                EngineHost.QuitRequested = true;
                break;
            default:
                return "unknown command: " + words[0] + "\n";
        }
        return string.Empty;
    }

    /// <summary>Draws wholly off the screen are not printed.</summary>
    private static bool OnScreen(string draw)
    {
        // Takes the four numbers after the last ' at ' in the draw text as x, y, width and height.
        var at = draw.Substring(draw.LastIndexOf(" at ", StringComparison.Ordinal) + 4).Split(' ').Select(float.Parse).ToArray();
        // A draw is kept when its rectangle overlaps the 768 by 1280 screen at all: a draw at x
        // -100 with width 50 ends at -50 and is dropped.
        return at[0] < Width && at[1] < Height && at[0] + at[2] > 0 && at[1] + at[3] > 0;
    }

    /// <summary>The scene, the last frame's GUI draws, the enabled renderers and the sounds since the last show.</summary>
    public static string Show()
    {
        var text = new StringBuilder();
        text.AppendLine("scene " + EngineHost.SceneName);
        foreach (var draw in EngineHost.Draws.Where(OnScreen)) { text.AppendLine(draw); }
        if (Camera.main != null)
        {
            foreach (var go in EngineHost.SceneObjects.Where(g => g.renderer != null && g.renderer.enabled))
            {
                // World positions go through the main camera; then y is flipped to grow downward
                // and both values are rounded to whole pixels.
                var at = Camera.main.WorldToScreenPoint(go.transform.position);
                var texture = go.renderer.material.mainTexture;
                text.AppendLine(string.Format(CultureInfo.InvariantCulture, "object {0} {1} at {2:0} {3:0}",
                    go.name, texture == null ? "none" : texture.name, at.x, Height - at.y));
            }
        }
        foreach (var sound in EngineHost.Sounds) { text.AppendLine(sound); }
        // Clearing here means each show prints only the sounds played since the previous show.
        EngineHost.Sounds.Clear();
        return text.ToString();
    }
}
