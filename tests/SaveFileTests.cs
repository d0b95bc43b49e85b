/*
 * Checks persistence. FileManager.Save writes several FileManagedClass parts to one file, and
 * FileManager.Load fills fresh objects given in the same order. PlayerData.LoadData resets
 * progress and deletes the save file when it has been altered or cannot be parsed.
 */
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.IxroNia.FileSystem;
using Xunit;

public class SaveFileTests
{
    [Fact]
    public void SavedPartsLoadBackIntoFreshObjects()
    {
        Play.Start();
        // 1L << 40 is beyond the int range, so this field has to round-trip as a 64-bit value.
        var forever = new ForeverPlayerData { TotalStars = 42, IsGameCompleted = true, ForeverCollectedBlockPieces = 1L << 40, LastPieceCollectedBlocks = 7, BlocksToStar = 60 };
        var level = new LevelPlayerData { MaxLevel = new QuadLevel(3, 4), CurrentLevel = new QuadLevel(2, 9), LastLevel = new QuadLevel(2, 8) };
        var skills = new SkillPlayerData();
        skills.ColorRed.SetLevel(3);
        FileManager.Save("round.bin", new List<FileManagedClass> { forever, level, skills });

        var forever2 = new ForeverPlayerData();
        var level2 = new LevelPlayerData();
        var skills2 = new SkillPlayerData();
        // Load receives the same types in the same order as Save, so each part reads back its own
        // data.
        FileManager.Load("round.bin", new List<FileManagedClass> { forever2, level2, skills2 });

        Assert.Equal(42, forever2.TotalStars);
        Assert.True(forever2.IsGameCompleted);
        Assert.Equal(1L << 40, forever2.ForeverCollectedBlockPieces);
        Assert.Equal(7, forever2.LastPieceCollectedBlocks);
        Assert.Equal(60, forever2.BlocksToStar);
        // All six level coordinates are compared at once, so a swapped area and number also fails.
        Assert.Equal(new[] { 3, 4, 2, 9, 2, 8 }, new[] { level2.MaxLevel.Area, level2.MaxLevel.Number, level2.CurrentLevel.Area, level2.CurrentLevel.Number, level2.LastLevel.Area, level2.LastLevel.Number });
        Assert.Equal(3, skills2.ColorRed.CurrentLevelNumber);
        // None of the Fake fields is set in this test, yet after loading, their sum across the
        // three parts must be 2125.
        Assert.Equal(2125, forever2.Fake1 + forever2.Fake2 + level2.Fake1 + level2.Fake2 + skills2.Fake1 + skills2.Fake2 + skills2.Fake3);
    }

    [Fact]
    public void TamperedOrUnreadableFileGivesFreshProgressAndIsDeleted()
    {
        Play.Start();
        QuadLife.PlayerData.CollectedStars(30);
        QuadLife.PlayerData.SaveFullData();
        var file = Path.Combine(Play.DataDir, "ttppfd.zsv");
        var bytes = File.ReadAllBytes(file);
        // The check value 3 sits after a float, a length-prefixed string, an int and the stars.
        bytes[8 + System.BitConverter.ToInt32(bytes, 4) + 8] ^= 0x01;
        // Flipping the lowest bit of the stored check value makes the file read as altered.
        File.WriteAllBytes(file, bytes);

        // A fresh PlayerData that loads the altered file gets zero stars, and the file is deleted.
        var data = new PlayerData();
        data.LoadData();
        Assert.Equal(0, data.TotalStars);
        Assert.False(File.Exists(file));

        // A three-byte file is too short to parse and gives the same result: zero stars and the
        // file removed.
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        data.LoadData();
        Assert.Equal(0, data.TotalStars);
        Assert.False(File.Exists(file));
    }
}
