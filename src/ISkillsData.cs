/*
 * Colour values for quads, with Gold fixed at 99 rather than following Purple, plus a contract for
 * a levelled skill with its costs and level-up action.
 */
using UnityEngine;

public enum QuadColors
{
    White,
    Green,
    Blue,
    Red,
    Yellow,
    Purple,
    Gold = 99

}

public interface ISkillsData
{
    int TotalLevels { get; }
    int CurrentLevelNumber { get; }
    string Title { get; }
    Rect IconRect { get; }
    string Description { get; }
    int NextCost { get; }
    bool HaveNextLevel { get; }
    bool EnoughStars();

    void LevelUp();
}
