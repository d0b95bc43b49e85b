using System;
using System.Collections.Generic;

/// <summary>
/// A level's rules: its powers, colours, freeze weights, time and the bots of its waves. The time
/// counts down in play; each queued bot goes to the controller when its time from the start of play
/// has come, and the level is lost when the time is out.
/// </summary>
public abstract class Level
{
    private readonly List<KeyValuePair<float, LevelWaveBot>> _waves = new List<KeyValuePair<float, LevelWaveBot>>();
    private float _playTime;
    private bool _timeIsOut;

    protected LevelController LevelController { get; private set; }

    public int AreaNumber { get; set; }
    public int FreezeFalseWeigth { get; private set; }
    public int FreezeTrueWeigth { get; private set; }
    public bool HaveFreeze { get; private set; }
    public float TotalTime { get; private set; }

    /// <summary>
    /// The LevelA_N class for that area and number.
    /// </summary>
    public static Level GetLevel(int area, int number)
    {
        return (Level)Activator.CreateInstance(Type.GetType(string.Format("Level{0}_{1}", area, number), true));
    }

    public void InitLevel(LevelController levelController)
    {
        LevelController = levelController;
        InitPowers();
        InitColors();
        InitBlockFreezeWeigths();
    }

    protected abstract void InitPowers();
    protected abstract void InitColors();
    protected abstract void InitBlockFreezeWeigths();
    public abstract void InitWaves();

    protected void SetFreezeData(int falseWeigth, int trueWeigth, bool haveFreeze)
    {
        FreezeFalseWeigth = falseWeigth;
        FreezeTrueWeigth = trueWeigth;
        HaveFreeze = haveFreeze;
    }

    /// <summary>
    /// The "time on levels" skill multiplies the level's time.
    /// </summary>
    protected void SetLevelTime(float seconds)
    {
        TotalTime = seconds * QuadLife.PlayerData.SkillPlayerData.LevelTotalTime.CurrentLevel.Value;
    }

    /// <summary>
    /// Queues one bot: kind (1 or 2) is its damage, strength (1 to 3) its hit points. The lane is
    /// random, the colour comes from the level's colour weights, and the speed from the game logic.
    /// </summary>
    protected void AddBotToWave(int kind, float time, int strength)
    {
        var bot = new LevelWaveBot
        {
            Color = LevelController.GetRandomColorByWeigth(),
            PositionNum = UnityEngine.Random.Range(1, 4),
            Speed = QuadLife.GameLogic.BotSpeed,
            HitPoint = strength,
            Damage = kind
        };
        _waves.Add(new KeyValuePair<float, LevelWaveBot>(time, bot));
    }

    public void StartLevel()
    {
        _playTime = 0f;
        _timeIsOut = false;
    }

    public void Update(float deltaTime)
    {
        if (_timeIsOut)
        {
            return;
        }

        _playTime += deltaTime;
        TotalTime -= deltaTime;

        foreach (var wave in _waves.FindAll(w => w.Key <= _playTime))
        {
            _waves.Remove(wave);
            LevelController.AddBot(wave.Value);
        }

        if (TotalTime <= 0f)
        {
            TotalTime = 0f;
            _timeIsOut = true;
            LevelController.LevelEnded();
        }
    }

    public void AddLevelTime(float time)
    {
        TotalTime += time;
    }
}
