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

    /// <summary>From the menu into the newest level, by a tap on its block on the map.</summary>
    public static void ToLevel()
    {
        Run(StartButton, "wait 0.3");
        var map = EngineHost.SceneObjects.Select(g => g.GetComponent<MapPanel>()).First(p => p != null);
        var at = (Vector2)typeof(MapPanel).GetMethod("GetLevelPosition", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(map, new object[] { QuadLife.PlayerData.MaxLevel });
        Run(string.Format("tap {0} {1}", at.x, at.y), "wait 0.3");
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

public static class BoardMoves
{
    private static int ColorAt(BlockWorld[,] board, int x, int y)
    {
        var b = board[x, y];
        return b == null || b.IsGolden || b.IsFreezed ? -1 - x - 10 * y : (int)b.Color;
    }

    private static bool RunThrough(int[,] c, int x, int y)
    {
        int h = 1, v = 1;
        for (var i = x - 1; i >= 0 && c[i, y] == c[x, y]; i--) h++;
        for (var i = x + 1; i < 7 && c[i, y] == c[x, y]; i++) h++;
        for (var i = y - 1; i >= 0 && c[x, i] == c[x, y]; i--) v++;
        for (var i = y + 1; i < 7 && c[x, i] == c[x, y]; i++) v++;
        return h >= 3 || v >= 3;
    }

    /// <summary>A swipe that makes a run, or that makes none when wantRun is false: "X Y dir".</summary>
    public static string Find(bool wantRun)
    {
        var board = Play.Board;
        var c = new int[7, 7];
        for (var x = 0; x < 7; x++) for (var y = 0; y < 7; y++) c[x, y] = ColorAt(board, x, y);
        for (var y = 0; y < 7; y++)
        {
            for (var x = 0; x < 7; x++)
            {
                foreach (var d in new[] { new[] { 1, 0 }, new[] { 0, 1 } })
                {
                    int nx = x + d[0], ny = y + d[1];
                    if (nx > 6 || ny > 6 || c[x, y] < 0 || c[nx, ny] < 0) continue;
                    var t = c[x, y]; c[x, y] = c[nx, ny]; c[nx, ny] = t;
                    var run = RunThrough(c, x, y) || RunThrough(c, nx, ny);
                    c[nx, ny] = c[x, y]; c[x, y] = t;
                    if (run == wantRun && c[x, y] != c[nx, ny]) return "swipe " + Play.Cell(x, y) + (d[0] == 1 ? " right" : " up");
                }
            }
        }
        return null;
    }

    public static bool HasRun()
    {
        var board = Play.Board;
        var c = new int[7, 7];
        for (var x = 0; x < 7; x++) for (var y = 0; y < 7; y++) c[x, y] = ColorAt(board, x, y);
        for (var x = 0; x < 7; x++) for (var y = 0; y < 7; y++) if (c[x, y] >= 0 && RunThrough(c, x, y)) return true;
        return false;
    }
}

public static class Arrange
{
    /// <summary>
    /// Recolours the board in a pattern of white, green and blue with no run and no move, then
    /// gives the named cells their colours.
    /// </summary>
    public static void NoMoves(params object[] cells)
    {
        var board = Play.Board;
        for (var x = 0; x < 7; x++)
        {
            for (var y = 0; y < 7; y++)
            {
                board[x, y].SetColor((QuadColors)((x + 2 * y) % 3));
            }
        }
        for (var i = 0; i < cells.Length; i += 3)
        {
            board[(int)cells[i], (int)cells[i + 1]].SetColor((QuadColors)cells[i + 2]);
        }
    }

    /// <summary>As NoMoves, with one move kept at the top right, so the board is not shuffled.</summary>
    public static void Board(params object[] cells)
    {
        NoMoves(new object[] { 5, 6, QuadColors.Purple, 6, 6, QuadColors.Purple, 4, 5, QuadColors.Purple }.Concat(cells).ToArray());
    }

    /// <summary>A run of three of the colour in the bottom row, made by the player's swipe.</summary>
    public static string RunInBottomRow(QuadColors color)
    {
        Board(0, 0, color, 1, 0, color, 2, 1, color);
        return "swipe " + Play.Cell(2, 1) + " down";
    }

    public static int Count(string screen, string text)
    {
        return screen.Split('\n').Count(l => l.Contains(text));
    }
}
