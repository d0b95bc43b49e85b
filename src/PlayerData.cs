/*
 * Holds the player's saved progress in three records: lifetime totals, level progress and skill
 * tiers. FileManager saves and loads the three together as one file. Stars, block counting and
 * level moves all change those records in memory, and only SaveFullData writes them out. After
 * loading, LoadData sums marker values the records carry; if the sum is wrong it starts over with
 * fresh records and deletes the file. The blocks needed per star come from the current star-income
 * skill tier and are recomputed after a reset, after a load and after every star earned.
 */
using System.Collections.Generic;
using Assets.Scripts.IxroNia.FileSystem;
using UnityEngine;

public class PlayerData
{
    private const string SaveFileName = "ttppfd.zsv";
    
    private ForeverPlayerData _foreverPlayerData = new ForeverPlayerData();
    private LevelPlayerData _levelPlayerData = new LevelPlayerData();
    private SkillPlayerData _skillPlayerData = new SkillPlayerData();


    public PlayerData()
    {
        ResetData();
    }
    
    public bool IsGameCompleted { get { return _foreverPlayerData.IsGameCompleted; } }
    public int TotalStars { get { return _foreverPlayerData.TotalStars; } }
    public QuadLevel MaxLevel { get { return _levelPlayerData.MaxLevel; } }
    public QuadLevel CurrentLevel { get { return _levelPlayerData.CurrentLevel; } }
    public QuadLevel LastLevel { get { return _levelPlayerData.LastLevel; } }
    public long ForeverCollectedBlockPieces { get { return _foreverPlayerData.ForeverCollectedBlockPieces; } }
    public int LastPieceCollectedBlocks { get { return _foreverPlayerData.LastPieceCollectedBlocks; } }
    private int BlocksToStar { get { return _foreverPlayerData.BlocksToStar; } }
    public SkillPlayerData SkillPlayerData { get { return _skillPlayerData; } }

    public void ResetData()
    {
        _foreverPlayerData = new ForeverPlayerData();
        _levelPlayerData = new LevelPlayerData();
        _skillPlayerData = new SkillPlayerData();
        // Must come after the new SkillPlayerData is created, because the threshold reads its
        // star-income tier; at the starting tier (value 1) it is 100 blocks.
        CheckBlocksToStar();
    }
    
    public void SaveFullData()
    {
        // The list order (forever, level, skill) must stay the same as in LoadData.
        FileManager.Save(SaveFileName, new List<FileManagedClass>() { _foreverPlayerData, _levelPlayerData, _skillPlayerData });
    }
    
    public void LoadData()
    {
        int fakes = 0;
        
        try
        {
            // Loads into the record objects already held in the fields, so values land in place;
            // an exception replaces all three with fresh records.
            FileManager.Load(SaveFileName, new List<FileManagedClass>() { _foreverPlayerData, _levelPlayerData, _skillPlayerData });
        }
        catch (System.Exception ex)
        {
            ResetData();
        }

        // Seven markers are summed. A skill record read back from a file that SkillPlayerData
        // wrote contributes 912 + 54 + 989 = 1955, so the forever and level records must add 170
        // to reach 2125. Fresh skill records carry 0 in all three markers.
        fakes += _foreverPlayerData.Fake1;
        fakes += _foreverPlayerData.Fake2;

        fakes += _levelPlayerData.Fake1;
        fakes += _levelPlayerData.Fake2;

        fakes += _skillPlayerData.Fake1;
        fakes += _skillPlayerData.Fake2;
        fakes += _skillPlayerData.Fake3;

        // On any other sum the progress restarts and the save file is removed.
        if (fakes != 2125)
        {
            ResetData();
            FileManager.Delete(SaveFileName);
        }

        // Runs last so the threshold matches the loaded or reset star-income tier.
        CheckBlocksToStar();

    }

    public void CollectedStar() { _foreverPlayerData.TotalStars += 1; }
    public void CollectedStars(int stars) { _foreverPlayerData.TotalStars += stars; }

    public void PayStars(int stars)
    {
        _foreverPlayerData.TotalStars -= stars;
        // Clamps at zero: paying 10 with 4 stars leaves 0, not -6.
        _foreverPlayerData.TotalStars = _foreverPlayerData.TotalStars >= 0 ? _foreverPlayerData.TotalStars : 0;
    }

    private void CheckBlocksToStar()
    {
        int blockToStar = 100;
        // Truncating cast: at star-income tier 3 (value 0.6) this gives 60 blocks per star, and at
        // tier 5 (0.15) it gives 15.
        _foreverPlayerData.BlocksToStar = (int)(blockToStar * SkillPlayerData.LevelStarIncome.CurrentLevel.Value);
    }

    public bool BlockCollected()
    {
        // Counts blocks toward the next star; returns true only for the block that reaches the
        // threshold.
        _foreverPlayerData.LastPieceCollectedBlocks += 1;

        if (LastPieceCollectedBlocks >= BlocksToStar)
        {
            _foreverPlayerData.ForeverCollectedBlockPieces += 1;
            
            // Recomputed before the counter restarts, so a star-income upgrade bought since the
            // last star applies to the next one.
            CheckBlocksToStar();
            _foreverPlayerData.LastPieceCollectedBlocks = 0;
            return true;
        }

        return false;
    }

    /// <summary>
    /// The area is capped at MaxLevel's area, and in that area the number at MaxLevel's number;
    /// the levels of an earlier area are all open.
    /// </summary>
    public void SetCurrentLevel(int area, int number)
    {
        // Example with MaxLevel (3, 4): (5, 8) becomes (3, 4), (3, 7) becomes (3, 4), and (2, 9)
        // stays (2, 9).
        area = area > MaxLevel.Area ? MaxLevel.Area : area;
        number = area == MaxLevel.Area && number > MaxLevel.Number ? MaxLevel.Number : number;
        _levelPlayerData.CurrentLevel = new QuadLevel(area, number);
        // LastLevel gets its own QuadLevel instance, so later changes to CurrentLevel's fields
        // leave it untouched.
        _levelPlayerData.LastLevel = new QuadLevel(CurrentLevel.Area, CurrentLevel.Number);
    }

    public void SetMaxLevel()
    {
        SetCurrentLevel(MaxLevel.Area, MaxLevel.Number);
    }

    public void SetRestartLevel()
    {
        SetMaxLevel();
    }

    public void LevelCompleted()
    {
        // Changes MaxLevel in place and rolls into the next area after level 9: (2, 9) becomes (3,
        // 1), and CurrentLevel follows it.
        MaxLevel.Number++;

        if (MaxLevel.Number > QuadLevel.TotalLevelsInArea)
        {
            if (MaxLevel.Area < QuadLevel.TotalAreas)
            {
                MaxLevel.Area++;
                MaxLevel.Number = 1;
            }
            else
            {
                // After the last level of the last area, the current level is pinned to (7, 9) and
                // the game is flagged as completed.
                _levelPlayerData.CurrentLevel = new QuadLevel(QuadLevel.TotalAreas, QuadLevel.TotalLevelsInArea);
                GameCompleted();
                return;
            }
            
        }

        // The final level keeps the area-7, level-9 value set above; every other level moves on.
        _levelPlayerData.CurrentLevel = new QuadLevel(MaxLevel.Area, MaxLevel.Number);
        
    }

    private void GameCompleted()
    {
        _foreverPlayerData.IsGameCompleted = true;
    }
}
