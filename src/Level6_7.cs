/*
 * Sets up one level by overriding four setup hooks of Level. InitPowers hands four power values to
 * LevelController, InitColors registers six QuadColors each paired with a number,
 * InitBlockFreezeWeigths passes freeze data to the inherited SetFreezeData, and InitWaves sets the
 * level time and then builds a long sequence of AddBotToWave calls. The class declares no fields
 * and writes its data only through LevelController and the inherited helpers. Its colours, freeze
 * data and bot list match Level6_8 and Level6_9, so this level differs from those two only in its
 * power values.
 */
using UnityEngine;

/// <summary>
/// Derives from Level, which supplies SetFreezeData, SetLevelTime and AddBotToWave used below.
/// </summary>
public class Level6_7 : Level
{
    /// <summary>
    /// The constructor body is empty, so building the object registers nothing; the level's data is
    /// only added when the Init overrides run.
    /// </summary>
    public Level6_7 ()
    {
               
    }

    protected override void InitPowers ()
    {
        // Four power values in rising order: 7000, 8000, 10000 and 10000, which sum to 35000;
        // Level6_8 raises the first two slots to 8000 and 10000.
        LevelController.AddPower (7000);
        LevelController.AddPower (8000);
        LevelController.AddPower (10000);
        LevelController.AddPower (10000);
    }

    protected override void InitColors ()
    {
        // Six colours are added with the numbers 40, 90, 50, 50, 50 and 30, which sum to 310;
        // Green has the largest number and Purple the smallest.
        LevelController.AddColorToLevel (QuadColors.White, 40);
        LevelController.AddColorToLevel (QuadColors.Green, 90);
        LevelController.AddColorToLevel (QuadColors.Blue, 50);
        LevelController.AddColorToLevel (QuadColors.Red,   50);
        LevelController.AddColorToLevel (QuadColors.Yellow, 50);
        LevelController.AddColorToLevel (QuadColors.Purple, 30);
    }

    protected override void InitBlockFreezeWeigths ()
    {
        // The same arguments, 900, 10 and true, appear in every level file here, so these levels
        // share their freeze settings.
        SetFreezeData (900, 10, true);
    }


    /// <summary>
    /// Public, unlike the three protected hooks above. Each AddBotToWave call passes a first
    /// argument of 1 or 2, a second between 10 and 1000, and a third that is 3 in every call. The
    /// WAVE headings are only comments: no call receives a wave index, so the list is carried by
    /// the arguments and the order of the calls alone.
    /// </summary>
    public override void InitWaves ()
    {
        // Called before any bot is added; both Level7 files pass 200 instead of 300.
        SetLevelTime (300);
        
        //WAVE 1
        //WAVE 1
        AddBotToWave (1, 10, 3);
        
        //WAVE 2
        //WAVE 2
        AddBotToWave (1, 15, 3);
        
        
        //WAVE 3
        //WAVE 3
        AddBotToWave (2, 20, 3);
        
        
        
        //WAVE 4
        //WAVE 4
        AddBotToWave (2, 30, 3);
        
        // Shares the second value 30 with the type-2 entry just above it, so wave 4 holds two
        // entries at the same value, one for each first argument.
        AddBotToWave (1, 30, 3);
        
        
        //WAVE 5
        //WAVE 5
        AddBotToWave (1, 40, 3);
        AddBotToWave (2, 45, 3);
        
        
        //WAVE 6
        //WAVE 6
        AddBotToWave (2, 50, 3);
        AddBotToWave (1, 55, 3);
        
        
        //WAVE 7
        //WAVE 7
        AddBotToWave (1, 60, 3);
        AddBotToWave (2, 82, 3);
        AddBotToWave (1, 80, 3);
        
        
        //WAVE 8
        //WAVE 8
        AddBotToWave (1, 90, 3);
        AddBotToWave (2, 100, 3);
        
        
        //WAVE 9
        //WAVE 9
        AddBotToWave (1, 120, 3);
        AddBotToWave (1, 130, 3);
        AddBotToWave (2, 135, 3);
        
        
        //WAVE 10
        //WAVE 10
        AddBotToWave (1, 150, 3);
        AddBotToWave (2, 160, 3);
        
        
       //WAVE 11
       //WAVE 11
        AddBotToWave (1, 170, 3);
        AddBotToWave (2, 180, 3);
        AddBotToWave (1, 190, 3);
        
        
        //WAVE 12
        //WAVE 12
        AddBotToWave (1, 200, 3);
        AddBotToWave (2, 220, 3);
        
        
        //WAVE 13
        //WAVE 13
        AddBotToWave (1, 222, 3);
        AddBotToWave (1, 240, 3);
        AddBotToWave (2, 245, 3);
        
        
        //WAVE 14
        //WAVE 14
        AddBotToWave (1, 250, 3);
        AddBotToWave (1, 270, 3);
        AddBotToWave (2, 280, 3);
        
        
        //WAVE 15
        //WAVE 15
        AddBotToWave (1, 290, 3);
        AddBotToWave (1, 300, 3);
        AddBotToWave (2, 310, 3);
        
        
        //WAVE 16
        //WAVE 16
        AddBotToWave (1, 315, 3);
        
        
        //WAVE 17
        //WAVE 17
        AddBotToWave (1, 330, 3);
        // Wave 17 is the largest group in this list, with six entries. Type-1 runs are broken by
        // type-2 entries at 345 and 380.
        AddBotToWave (1, 340, 3);
        AddBotToWave (2, 345, 3);
        AddBotToWave (1, 360, 3);
        AddBotToWave (1, 370, 3);
        AddBotToWave (2, 380, 3);
        
        
        //WAVE 18
        //WAVE 18
        AddBotToWave (1, 385, 3);
        AddBotToWave (2, 390, 3);
        
        
        //WAVE 19
        //WAVE 19
        AddBotToWave (1, 400, 3);
        AddBotToWave (1, 420, 3);
        AddBotToWave (1, 430, 3);
        
        
        //WAVE 20
        //WAVE 20
        AddBotToWave (2, 440, 3);
        AddBotToWave (1, 450, 3);
        AddBotToWave (2, 455, 3);
        
        
        //WAVE 21
        //WAVE 21
        AddBotToWave (1, 460, 3);
        AddBotToWave (1, 480, 3);
        AddBotToWave (2, 490, 3);
        
        
        //WAVE 22
        //WAVE 22
        AddBotToWave (1, 500, 3);
        AddBotToWave (2, 520, 3);
        
        
        //WAVE 23
        //WAVE 23
        AddBotToWave (1, 530, 3);
        AddBotToWave (2, 540, 3);
        
        
        //WAVE 24
        //WAVE 24
        AddBotToWave (1, 545, 3);
        AddBotToWave (1, 560, 3);
        AddBotToWave (1, 590, 3);
        
        
        //WAVE 25
        //WAVE 25
        AddBotToWave (1, 600, 3);
        AddBotToWave (1, 640, 3);
        
        //WAVE 26
        //WAVE 26
        AddBotToWave (1, 680, 3);
        AddBotToWave (1, 700, 3);
        AddBotToWave (2, 720, 3);
        
        //WAVE 27
        //WAVE 27
        AddBotToWave (1, 760, 3);
        AddBotToWave (2, 790, 3);
        AddBotToWave (1, 800, 3);
        
        //WAVE 28
        //WAVE 28
        AddBotToWave (1, 840, 3);
        AddBotToWave (2, 850, 3);
        AddBotToWave (1, 880, 3);
        
        //WAVE 29
        //WAVE 29
        AddBotToWave (1, 920, 3);
        
        //WAVE 30
        //WAVE 30        
        AddBotToWave (1, 950, 3);
        // Wave 30 closes the list with four entries, and the last call passes 1000, the largest
        // second value in the file.
        AddBotToWave (1, 980, 3);
        AddBotToWave (2, 990, 3);
        AddBotToWave (1, 1000, 3);
    }
}
