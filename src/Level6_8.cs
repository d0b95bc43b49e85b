/*
 * Sets up one level through the same four Level overrides as its neighbours. Power values go to
 * LevelController first, then six colour entries, then the inherited freeze data. InitWaves sets a
 * level time of 300 and adds the bot entries one AddBotToWave call at a time. Apart from
 * InitPowers, every call and argument here matches Level6_7 and Level6_9, so a change to the
 * shared colour, freeze or wave data has to be repeated in each file to keep the levels aligned.
 */
using UnityEngine;

/// <summary>
/// Declares no fields of its own; all setup passes through LevelController and methods inherited
/// from Level.
/// </summary>
public class Level6_8 : Level
{
    /// <summary>
    /// Empty constructor; nothing runs until the Init overrides are called.
    /// </summary>
    public Level6_8 ()
    {
               
    }

    protected override void InitPowers ()
    {
        // Powers 8000, 10000, 10000 and 10000, which sum to 38000. That is 3000 more than
        // Level6_7's 35000 and 2000 less than Level6_9's 40000.
        LevelController.AddPower (8000);
        LevelController.AddPower (10000);
        LevelController.AddPower (10000);
        LevelController.AddPower (10000);
    }

    protected override void InitColors ()
    {
        // The colour list is the same as the neighbouring levels: six entries whose numbers total
        // 310, with Green at 90 the largest.
        LevelController.AddColorToLevel (QuadColors.White, 40);
        LevelController.AddColorToLevel (QuadColors.Green, 90);
        LevelController.AddColorToLevel (QuadColors.Blue, 50);
        LevelController.AddColorToLevel (QuadColors.Red,   50);
        LevelController.AddColorToLevel (QuadColors.Yellow, 50);
        LevelController.AddColorToLevel (QuadColors.Purple, 30);
    }

    protected override void InitBlockFreezeWeigths ()
    {
        // Same freeze arguments as every other level shown: 900, 10 and true.
        SetFreezeData (900, 10, true);
    }


    /// <summary>
    /// Builds the bot list in call order. The first argument is 1 or 2, the second runs from 10 up
    /// to 1000, and the third is always 3. The WAVE headings label groups for readers only, because
    /// no call passes a wave number.
    /// </summary>
    public override void InitWaves ()
    {
        // A level time of 300, the same as Level6_7 and Level6_9.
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
        
        // Pairs with the type-2 entry at 30 above, giving wave 4 one entry of each first argument
        // at the same second value.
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
        // Wave 17 has six entries, more than any other wave in this list, including type-2 entries
        // at 345 and 380.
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
        // The final wave has four entries, ending with a type-1 entry at 1000.
        AddBotToWave (1, 980, 3);
        AddBotToWave (2, 990, 3);
        AddBotToWave (1, 1000, 3);
    }
}
