/*
 * Sets up one level through the four Level overrides used across these files. Apart from
 * InitPowers, every call is identical to Level7_1: the same six colours, the same freeze data, a
 * level time of 200, and the same dense list of AddBotToWave calls. The powers here rise in even
 * steps instead of staying flat. Edits to the shared parts have to be mirrored in Level7_1 if the
 * two levels are meant to stay aligned.
 */
using UnityEngine;

/// <summary>
/// Holds no fields; it configures the level only through LevelController and inherited Level
/// methods.
/// </summary>
public class Level7_2 : Level
{
    /// <summary>
    /// The constructor is empty, so setup waits for the Init overrides.
    /// </summary>
    public Level7_2 ()
    {
               
    }

    protected override void InitPowers ()
    {
        // Powers rise by 1000 per slot: 10000, 11000, 12000 and 13000, totalling 46000. That is
        // 6000 more than the four 10000 values in Level7_1.
        LevelController.AddPower (10000);
        LevelController.AddPower (11000);
        LevelController.AddPower (12000);
        LevelController.AddPower (13000);
    }

    protected override void InitColors ()
    {
        // Six colours with the numbers 40, 90, 50, 50, 50 and 30, summing to 310, as in every
        // level shown.
        LevelController.AddColorToLevel (QuadColors.White, 40);
        LevelController.AddColorToLevel (QuadColors.Green, 90);
        LevelController.AddColorToLevel (QuadColors.Blue, 50);
        LevelController.AddColorToLevel (QuadColors.Red,   50);
        LevelController.AddColorToLevel (QuadColors.Yellow, 50);
        LevelController.AddColorToLevel (QuadColors.Purple, 30);
    }

    protected override void InitBlockFreezeWeigths ()
    {
        // The shared freeze arguments: 900, 10 and true.
        SetFreezeData (900, 10, true);
    }


    /// <summary>
    /// Adds the bot entries in order. The first argument is 1 or 2, the second runs from 5 up to
    /// 1000, and the third is 3 throughout. The WAVE comments do not reach the calls, since no wave
    /// index is passed.
    /// </summary>
    public override void InitWaves ()
    {
        // A level time of 200, matching Level7_1.
        SetLevelTime (200);
        
        //WAVE 1
        //WAVE 1
        AddBotToWave (1, 5, 3);
        // Wave 1 has three entries at 5, 10 and 13, the last of them type 2.
        AddBotToWave (1, 10, 3);
        AddBotToWave (2, 13, 3);
        
        //WAVE 2
        //WAVE 2
        AddBotToWave (1, 15, 3);
        AddBotToWave (1, 18, 3);
        
        
        //WAVE 3
        //WAVE 3
        AddBotToWave (2, 20, 3);
        
        
        
        //WAVE 4
        //WAVE 4
        AddBotToWave (1, 22, 3);
        AddBotToWave (1, 25, 3);
        AddBotToWave (1, 28, 3);
        // The type-2 entry at 30 closing wave 4 shares its value with the type-1 entry that opens
        // wave 5.
        AddBotToWave (2, 30, 3);
        
        //WAVE 5
        //WAVE 5
        AddBotToWave (1, 30, 3);
        AddBotToWave (1, 35, 3);
        AddBotToWave (1, 40, 3);
        AddBotToWave (2, 45, 3);
        AddBotToWave (1, 46, 3);
        
        //WAVE 6
        //WAVE 6
        AddBotToWave (2, 50, 3);
        AddBotToWave (1, 51, 3);
        AddBotToWave (1, 55, 3);
        
        
        //WAVE 7
        //WAVE 7
        AddBotToWave (1, 60, 3);
        AddBotToWave (1, 66, 3);
        AddBotToWave (1, 70, 3);
        AddBotToWave (1, 75, 3);
        AddBotToWave (2, 82, 3);
        AddBotToWave (1, 80, 3);
        
        
        //WAVE 8
        //WAVE 8
        AddBotToWave (1, 85, 3);
        AddBotToWave (1, 90, 3);
        AddBotToWave (1, 95, 3);
        AddBotToWave (2, 100, 3);
        
        
        //WAVE 9
        //WAVE 9
        AddBotToWave (1, 105, 3);
        AddBotToWave (1, 110, 3);
        AddBotToWave (1, 115, 3);
        AddBotToWave (1, 120, 3);
        AddBotToWave (1, 130, 3);
        AddBotToWave (2, 135, 3);
        
        
        //WAVE 10
        //WAVE 10
        AddBotToWave (1, 140, 3);
        AddBotToWave (1, 150, 3);
        AddBotToWave (2, 160, 3);
        
        
       //WAVE 11
       //WAVE 11
        AddBotToWave (1, 165, 3);
        AddBotToWave (1, 170, 3);
        AddBotToWave (2, 180, 3);
        AddBotToWave (1, 190, 3);
        AddBotToWave (1, 195, 3);
        // Closes wave 11 at 200; wave 12 consists of the single type-2 entry at 220.
        AddBotToWave (1, 200, 3);
        
        
        //WAVE 12
        //WAVE 12
        AddBotToWave (2, 220, 3);
        
        
        //WAVE 13
        //WAVE 13
        AddBotToWave (1, 222, 3);
        AddBotToWave (1, 240, 3);
        AddBotToWave (2, 245, 3);
        
        
        //WAVE 14
        //WAVE 14
        AddBotToWave (1, 250, 3);
        AddBotToWave (1, 260, 3);
        AddBotToWave (1, 265, 3);
        AddBotToWave (1, 270, 3);
        // Adjacent type-2 entries at 275 and 280, the only such pair in this list.
        AddBotToWave (2, 275, 3);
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
        AddBotToWave (1, 340, 3);
        AddBotToWave (2, 345, 3);
        AddBotToWave (1, 360, 3);
        AddBotToWave (1, 365, 3);
        AddBotToWave (1, 370, 3);
        // The 380 value appears again as the first, type-1 entry of wave 18.
        AddBotToWave (2, 380, 3);
        
        
        //WAVE 18
        //WAVE 18
        AddBotToWave (1, 380, 3);
        AddBotToWave (1, 385, 3);
        AddBotToWave (2, 390, 3);
        
        
        //WAVE 19
        //WAVE 19
        AddBotToWave (1, 400, 3);
        // Wave 19 is six type-1 entries, from 400 to 430.
        AddBotToWave (1, 405, 3);
        AddBotToWave (1, 410, 3);
        AddBotToWave (1, 415, 3);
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
        AddBotToWave (1, 505, 3);
        AddBotToWave (1, 510, 3);
        AddBotToWave (1, 515, 3);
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
        // Wave 25 contains nine entries from 600 to 640, with type-2 entries at 608 and 635.
        AddBotToWave (1, 605, 3);
        AddBotToWave (2, 608, 3);
        AddBotToWave (1, 610, 3);
        AddBotToWave (1, 615, 3);
        AddBotToWave (1, 620, 3);
        AddBotToWave (1, 630, 3);
        AddBotToWave (2, 635, 3);
        AddBotToWave (1, 640, 3);
        
        //WAVE 26
        //WAVE 26
        AddBotToWave (1, 680, 3);
        AddBotToWave (1, 700, 3);
        AddBotToWave (2, 720, 3);
        AddBotToWave (1, 730, 3);
        AddBotToWave (1, 740, 3);
        AddBotToWave (1, 750, 3);
        AddBotToWave (1, 760, 3);
        AddBotToWave (1, 777, 3);
        
        //WAVE 27
        //WAVE 27
        AddBotToWave (2, 790, 3);
        // Wave 27 has thirteen entries from 790 to 890, with type-2 entries at 790 and 850.
        AddBotToWave (1, 800, 3);
        AddBotToWave (1, 810, 3);
        AddBotToWave (1, 820, 3);
        AddBotToWave (1, 830, 3);
        AddBotToWave (1, 840, 3);
        AddBotToWave (2, 850, 3);
        AddBotToWave (1, 860, 3);
        AddBotToWave (1, 865, 3);
        AddBotToWave (1, 870, 3);
        AddBotToWave (1, 875, 3);
        AddBotToWave (1, 880, 3);
        AddBotToWave (1, 890, 3);
        
        //WAVE 28
        //WAVE 28
        AddBotToWave (1, 900, 3);
        // Wave 28 is four type-1 entries from 900 to 920.
        AddBotToWave (1, 905, 3);
        AddBotToWave (1, 910, 3);
        AddBotToWave (1, 920, 3);
        
        //WAVE 29
        //WAVE 29
        AddBotToWave (1, 950, 3);
        // Wave 29 ends at 990 with a type-2 entry, leaving the single entry at 1000 for wave 30.
        AddBotToWave (1, 980, 3);
        AddBotToWave (2, 990, 3);
        
        //WAVE 30
        //WAVE 30        
        AddBotToWave (1, 1000, 3);
    }
}
