/*
 * Keeps the player's tier in four global skills and six color skills, each a SkillsData built in
 * code with a fixed six-tier table. Only the current tier numbers are converted to and from
 * FileManager entries; the tables are never saved. A load just sets tier indexes on the tables the
 * constructor built. The saved list mixes the ten tier numbers with random numbers, strings and
 * three fixed integers. Those integers come back as Fake1 to Fake3, which PlayerData.LoadData sums
 * to check the file.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.IxroNia.FileSystem;
using UnityEngine;

public class SkillPlayerData : FileManagedClass
{
    public SkillPlayerData()
    {
        // The tables must exist before anything reads CurrentLevel, which indexes into them.
        InitSkills();
        
        // The markers are 0 in memory until LoadFromSaveData runs, because ConvertToSaveData
        // writes constants rather than these properties.
        Fake1 = 0;
        Fake2 = 0;
        Fake3 = 0;
    }

    public SkillsData<SkillLevelGlobal> LevelTotalTime { get; set; }
    public SkillsData<SkillLevelGlobal> LevelBotSpeed { get; set; }
    public SkillsData<SkillLevelGlobal> LevelBlockPower { get; set; }
    public SkillsData<SkillLevelGlobal> LevelStarIncome { get; set; }

    public SkillsData<SkillLevelColor> ColorWhite { get; set; }
    public SkillsData<SkillLevelColor> ColorGreen { get; set; }
    public SkillsData<SkillLevelColor> ColorBlue { get; set; }
    public SkillsData<SkillLevelColor> ColorRed { get; set; }
    public SkillsData<SkillLevelColor> ColorYellow { get; set; }
    public SkillsData<SkillLevelColor> ColorPurple { get; set; }

    public int Fake1 { get; set; }
    public int Fake2 { get; set; }
    public int Fake3 { get; set; }

    /// <summary>
    /// Every table has six tiers costing 0, 10, 30, 60, 100 and 250 stars, and each skill starts on
    /// tier 0, which costs nothing.
    /// </summary>
    private void InitSkills()
    {
        // The value rises from 1 to 3 across the tiers.
        LevelTotalTime = new SkillsData<SkillLevelGlobal>
        {
            Levels = new List<SkillLevelGlobal>()
            {
                new SkillLevelGlobal(0, 1f),
                new SkillLevelGlobal(10, 1.3f),
                new SkillLevelGlobal(30, 1.6f),
                new SkillLevelGlobal(60, 2f),
                new SkillLevelGlobal(100, 2.5f),
                new SkillLevelGlobal(250, 3f),
            },

            IconRect = new Rect(3, 212, 100, 100),
            TitleRu = "Время на уровне",
            TitleEn = "Times on levels",
            DescriptionRu = "увеличивает время на каждом уровне",
            DescriptionEn = "increase time on each levels",
        };
        LevelTotalTime.SetLevel(0);

        // The value falls from 1 to 0.3 across the tiers.
        LevelBotSpeed = new SkillsData<SkillLevelGlobal>
        {
            Levels = new List<SkillLevelGlobal>()
            {
                new SkillLevelGlobal(0, 1f),
                new SkillLevelGlobal(10, 0.95f),
                new SkillLevelGlobal(30, 0.9f),
                new SkillLevelGlobal(60, 0.8f),
                new SkillLevelGlobal(100, 0.6f),
                new SkillLevelGlobal(250, 0.3f),
            },

            IconRect = new Rect(111, 212, 100, 100),
            TitleRu = "Скорость ботов",
            TitleEn = "Bots speed",
            DescriptionRu = "уменьшает скорость перемещения всех ботов",
            DescriptionEn = string.Empty,
        };
        LevelBotSpeed.SetLevel(0);

        // The value falls from 1 to 0.5 across the tiers.
        LevelBlockPower = new SkillsData<SkillLevelGlobal>
        {
            Levels = new List<SkillLevelGlobal>()
            {
                new SkillLevelGlobal(0, 1f),
                new SkillLevelGlobal(10, 0.95f),
                new SkillLevelGlobal(30, 0.9f),
                new SkillLevelGlobal(60, 0.85f),
                new SkillLevelGlobal(100, 0.7f),
                new SkillLevelGlobal(250, 0.5f),
            },

            IconRect = new Rect(0, 212, 100, 100),
            TitleRu = "Мощность золотого",
            TitleEn = "Powers",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        LevelBlockPower.SetLevel(0);

        // The value falls from 1 to 0.15. PlayerData multiplies it by 100 to get blocks per star,
        // so tier 0 needs 100 blocks and tier 5 needs 15.
        LevelStarIncome = new SkillsData<SkillLevelGlobal>
        {
            Levels = new List<SkillLevelGlobal>()
            {
                new SkillLevelGlobal(0, 1f),
                new SkillLevelGlobal(10, 0.9f),
                new SkillLevelGlobal(30, 0.8f),
                new SkillLevelGlobal(60, 0.6f),
                new SkillLevelGlobal(100, 0.4f),
                new SkillLevelGlobal(250, 0.15f),
            },

            IconRect = new Rect(220, 212, 100, 100),
            TitleRu = "Частота звезд",
            TitleEn = "Frequency of stars",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        LevelStarIncome.SetLevel(0);
        
        // Color tiers pass power factor, bot damage, chain size, then an integer value. This
        // table, Red and Purple set that integer, and every color table's last tier passes
        // nowShowing: true.
        ColorWhite = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 1),
                new SkillLevelColor(10, 1.5f, 1, 1, 1),
                new SkillLevelColor(30, 2f, 1, 2, 2),
                new SkillLevelColor(60, 5f, 2, 3, 5),
                new SkillLevelColor(100, 10f, 2, 4, 10),
                new SkillLevelColor(250, 30f, 3, 5, 20, nowShowing: true),
            },

            IconRect = new Rect(327, 212, 100, 100),
            TitleRu = "Плутон",
            TitleEn = "Pluto",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorWhite.SetLevel(0);

        // Here the fifth argument is 0 and the sixth sets ValueSingle, rising from 4 to 800; Blue
        // and Yellow use the same layout.
        ColorGreen = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 0, 4),
                new SkillLevelColor(10, 1.5f, 1, 1, 0, 10),
                new SkillLevelColor(30, 2f, 1, 2, 0, 50),
                new SkillLevelColor(60, 5f, 2, 3, 0, 100),
                new SkillLevelColor(100, 10f, 2, 4, 0, 300),
                new SkillLevelColor(250, 30f, 3, 5, 0, 800, nowShowing: true),
            },

            IconRect = new Rect(436, 212, 100, 100),
            TitleRu = "Земля",
            TitleEn = "Earth",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorGreen.SetLevel(0);

        ColorBlue = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 0, 5),
                new SkillLevelColor(10, 1.5f, 1, 1, 0, 8),
                new SkillLevelColor(30, 2f, 1, 2, 0, 10),
                new SkillLevelColor(60, 5f, 2, 3, 0, 15),
                new SkillLevelColor(100, 10f, 2, 4, 0, 20),
                new SkillLevelColor(250, 30f, 3, 5, 0, 30, nowShowing: true),
            },

            IconRect = new Rect(543, 212, 100, 100),
            TitleRu = "Нептун",
            TitleEn = "Neptune",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorBlue.SetLevel(0);

        ColorRed = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 1),
                new SkillLevelColor(10, 1.5f, 1, 1, 2),
                new SkillLevelColor(30, 2f, 1, 2, 3),
                new SkillLevelColor(60, 5f, 2, 3, 4),
                new SkillLevelColor(100, 10f, 2, 4, 5),
                new SkillLevelColor(250, 30f, 3, 5, 8, nowShowing: true),
            },

            IconRect = new Rect(652, 212, 100, 100),
            TitleRu = "Марс",
            TitleEn = "Mars",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorRed.SetLevel(0);

        ColorYellow = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 0, 5),
                new SkillLevelColor(10, 1.5f, 1, 1, 0, 10),
                new SkillLevelColor(30, 2f, 1, 2, 0, 15),
                new SkillLevelColor(60, 5f, 2, 3, 0, 20),
                new SkillLevelColor(100, 10f, 2, 4, 0, 25),
                new SkillLevelColor(250, 30f, 3, 5, 0, 40, nowShowing: true),
            },

            IconRect = new Rect(766, 212, 100, 100),
            TitleRu = "Солнце",
            TitleEn = "Sun",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorYellow.SetLevel(0);

        ColorPurple = new SkillsData<SkillLevelColor>
        {
            Levels = new List<SkillLevelColor>()
            {
                new SkillLevelColor(0, 1f, 1, 1, 3),
                new SkillLevelColor(10, 1.5f, 1, 1, 3),
                new SkillLevelColor(30, 2f, 1, 2, 4),
                new SkillLevelColor(60, 5f, 2, 3, 5),
                new SkillLevelColor(100, 10f, 2, 4, 10),
                new SkillLevelColor(250, 30f, 3, 5, 20, nowShowing: true),
            },

            IconRect = new Rect(881, 212, 100, 100),
            TitleRu = "Юпитер",
            TitleEn = "Jupiter",
            DescriptionRu = string.Empty,
            DescriptionEn = string.Empty,
        };
        ColorPurple.SetLevel(0);
    }

    /// <summary>
    /// Builds 17 entries whose order is the file layout. The tier numbers sit at indexes 1, 2, 5,
    /// 6, 8, 9, 10, 12, 13 and 14, and LoadFromSaveData reads them back by those indexes, so any
    /// insertion or reordering has to be made in both methods.
    /// </summary>
    public override List<FileManagerData> ConvertToSaveData()
    {
        List<FileManagerData> list = new List<FileManagerData>();
        
        // Unity's integer Random.Range excludes the upper bound, so this writes a number from 3 to
        // 6 and the file content differs between saves.
        list.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(3, 7)));
        
        // Total Time
        list.Add(new FileManagerData(FileManagerTypes.Int32, LevelTotalTime.CurrentLevelNumber));

        // Bot Speed
        list.Add(new FileManagerData(FileManagerTypes.Int32, LevelBotSpeed.CurrentLevelNumber));

        // A fixed value at index 3, read back as Fake1.
        list.Add(new FileManagerData(FileManagerTypes.Int32, 912));

        // A random string stored at index 4, just before the block-power tier.
        string f1 = StringHelper.GetRandomString(5, 9);
        
        // Block Power
        list.Add(new FileManagerData(FileManagerTypes.String, f1));
        list.Add(new FileManagerData(FileManagerTypes.Int32, LevelBlockPower.CurrentLevelNumber));

        // Star Income
        list.Add(new FileManagerData(FileManagerTypes.Int32, LevelStarIncome.CurrentLevelNumber));

        // A fixed value at index 7, read back as Fake2.
        list.Add(new FileManagerData(FileManagerTypes.Int32, 54));

        // White
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorWhite.CurrentLevelNumber));

        // Green
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorGreen.CurrentLevelNumber));

        // Blue
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorBlue.CurrentLevelNumber));

        // A fixed string stored at index 11.
        string f2 = "ZelderКот";
        list.Add(new FileManagerData(FileManagerTypes.String, f2));

        // Red
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorRed.CurrentLevelNumber));

        // Yellow
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorYellow.CurrentLevelNumber));

        // Purple
        list.Add(new FileManagerData(FileManagerTypes.Int32, ColorPurple.CurrentLevelNumber));

        // A random number from 83 to 2077, stored at index 15.
        list.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(83, 2078)));

        // A fixed value at index 16, read back as Fake3; together with 912 and 54 it adds 1955 to
        // the sum that PlayerData compares with 2125.
        list.Add(new FileManagerData(FileManagerTypes.Int32, 989));

        return list;
    }

    /// <summary>
    /// Reads by absolute index. A list shorter than 17 entries, or a value that cannot be cast to
    /// int where a cast expects one, throws; if that exception gets out of FileManager.Load,
    /// PlayerData.LoadData resets all player data. Tier numbers are stored without range checks, so
    /// a value outside 0 to 5 only fails later when CurrentLevel is read.
    /// </summary>
    public override void LoadFromSaveData(List<FileManagerData> datas)
    {
        // Index 0 holds the random number from 3 to 6.
        int i = (int)datas[0].DataValue;

        // Total Time
        LevelTotalTime.SetLevel((int)datas[1].DataValue);

        // Bot Speed
        LevelBotSpeed.SetLevel((int)datas[2].DataValue);

        // Index 3, written as 912.
        Fake1 = (int)datas[3].DataValue;

        string f1 = datas[4].DataValue.ToString();

        // Block Power
        LevelBlockPower.SetLevel((int)datas[5].DataValue);

        // Star Income
        LevelStarIncome.SetLevel((int)datas[6].DataValue);

        // Index 7, written as 54.
        Fake2 = (int)datas[7].DataValue;

        // White
        ColorWhite.SetLevel((int)datas[8].DataValue);

        // Green
        ColorGreen.SetLevel((int)datas[9].DataValue);

        // Blue
        ColorBlue.SetLevel((int)datas[10].DataValue);
        
        string f2 = datas[11].DataValue.ToString();

        // Red
        ColorRed.SetLevel((int)datas[12].DataValue);

        // Yellow
        ColorYellow.SetLevel((int)datas[13].DataValue);

        // Purple
        ColorPurple.SetLevel((int)datas[14].DataValue);

        int d = (int)datas[15].DataValue;

        // Index 16, written as 989; PlayerData.LoadData adds Fake1 to Fake3 to the other records'
        // markers.
        Fake3 = (int)datas[16].DataValue;
    }
}
