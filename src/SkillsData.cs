/*
 * Defines the tier rows for skills: a base row with a star cost, plus a global form with a float
 * value and a color form. SkillsData holds one skill's tier list and current tier index, along
 * with its icon rectangle and its Russian and English texts. Upgrades read and spend the player's
 * stars through the static QuadLife.PlayerData, so QuadLife.Init must have run first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using IxroNia;

public class SkillLevelLine
{
    public SkillLevelLine(int starsCost)
    {
        StarsCost = starsCost;
    }

    public int StarsCost { get; set; }
}

public class SkillLevelGlobal : SkillLevelLine
{
    public SkillLevelGlobal(int starsCost, float value) : base(starsCost)
    {
        Value = value;
    }

    public float Value { get; set; }
}

public class SkillLevelColor : SkillLevelLine
{
    /// <summary>
    /// The later parameters are optional and positional, so a caller that wants ValueSingle must
    /// pass a valueInt32 first.
    /// </summary>
    public SkillLevelColor(int starsCost, float powerFactor, int botDamage, int chainSize, int valueInt32 = 0, float valueSingle = 0.0f, bool nowShowing = false) : base(starsCost)
    {
        PowerFactor = powerFactor;
        BotDamage = botDamage;
        ChainSize = chainSize;
        ValueInt32 = valueInt32;
        ValueSingle = valueSingle;
        NowShowing = nowShowing;
    }
    public float PowerFactor { get; set; }
    public int BotDamage { get; set; }
    public int ChainSize { get; set; }
    public bool NowShowing { get; set; }
    public int ValueInt32 { get; set; }
    public float ValueSingle { get; set; }
}

public class SkillsData<T> : ISkillsData where T : SkillLevelLine
{
    public SkillsData()
    {
        CurrentLevelNumber = 0;
        Levels = new List<T>();
        IconRect = new Rect(0, 0, 100, 100);
    }

    public List<T> Levels { get; set; }

    public int TotalLevels { get { return Levels.Count(); } }
    public int CurrentLevelNumber { get; private set; }
    /// <summary>
    /// Throws if Levels is empty or if SetLevel stored an index outside the list.
    /// </summary>
    public T CurrentLevel { get { return Levels[CurrentLevelNumber]; } }

    public T NextLevel
    {
        get
        {
            // Null at the last tier; NextCost, HaveNextLevel and EnoughStars all rely on that.
            return CurrentLevelNumber >= TotalLevels - 1 ? null : Levels[CurrentLevelNumber + 1];
        }
    }

    public Rect IconRect { get; set; }
    public string TitleRu { get; set; }
    public string TitleEn { get; set; }
    public string DescriptionRu { get; set; }
    public string DescriptionEn { get; set; }

    public string Title
    {
        get
        {
            // Every language other than Russian gets the English text.
            return QuadLife.Language != GameLanguages.Russian ? TitleEn : TitleRu;
        }
    }

    public string Description
    {
        get
        {
            return QuadLife.Language != GameLanguages.Russian ? DescriptionEn : DescriptionRu;
        }
    }

    public void LevelUp()
    {
        // Does nothing at the last tier, so no stars are charged.
        if (CurrentLevelNumber >= TotalLevels - 1)
        {
            return;
        }

        // Pays before incrementing because NextCost reads the tier after the current one; from
        // tier 1 this charges 30. No check for enough stars is made here, and PayStars clamps the
        // total at 0.
        QuadLife.PlayerData.PayStars(NextCost);
        CurrentLevelNumber++;
    }

    public void SetLevel(int levelNum)
    {
        // No range check is made; an out-of-range value only shows up when CurrentLevel is read.
        CurrentLevelNumber = levelNum;
    }

    public int NextCost { get { return NextLevel != null ? NextLevel.StarsCost : 0; } }
    public bool HaveNextLevel { get { return NextLevel != null; } }

    public bool EnoughStars()
    {
        if (NextLevel == null) { return false; }

        return QuadLife.PlayerData.TotalStars >= NextLevel.StarsCost;
    }
}
