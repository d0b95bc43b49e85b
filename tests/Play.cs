using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host, as a new process would, with its own data folder, and reads
/// the printed screen.
/// </summary>
public static class Play
{
    public const string StartButton = "tap 384 640";
    public const string FirstLevelOnMap = "tap 200 1217";

    public static string DataDir { get; private set; }

    /// <summary>A new start of the game; keepData keeps the saved files of the last start.</summary>
    public static void Start(bool keepData = false)
    {
        if (!keepData || DataDir == null)
        {
            DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        }
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        typeof(QuadLife).GetField("_inited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        foreach (var name in new[] { "GameLife", "GameLogic", "PlayerData" })
        {
            typeof(QuadLife).GetProperty(name).SetValue(null, null);
        }
        EngineHost.QuitRequested = false;
        Host.Start();
        Run("wait 0.2");
    }

    public static string Run(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Run));
    }

    public static string Show()
    {
        return Host.Run("show");
    }

    /// <summary>From the menu into the current level, past its intro.</summary>
    public static void ToLevel()
    {
        Run(StartButton, "wait 0.3", FirstLevelOnMap, "wait 0.3");
    }

    public static LevelController Level
    {
        get { return EngineHost.SceneObjects.Select(g => g.GetComponent<LevelController>()).First(c => c != null); }
    }

    public static T Private<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    public static void SetPrivate(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static BlockWorld[,] Board
    {
        get { return Private<BlockWorld[,]>(Level, "_blockMap"); }
    }

    /// <summary>The screen pixel of a board cell, as the printed screen gives it.</summary>
    public static string Cell(int x, int y)
    {
        return string.Format("{0} {1}", 96 + x * 96, 1172 - y * 96);
    }
}
