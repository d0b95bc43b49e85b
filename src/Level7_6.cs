/*
 * Supplies the data for one level by overriding four setup hooks of Level and passing literal
 * values to LevelController and to inherited helpers. InitPowers registers four power values,
 * InitColors registers six QuadColors each paired with a number, InitBlockFreezeWeigths passes one
 * set of freeze values, and InitWaves sets a level time before queuing 127 bot entries. The class
 * keeps no state of its own, so tuning the level means editing these numbers. Its InitPowers
 * values are the only ones that differ from Level7_3, Level7_4 and Level7_5.
 */
using UnityEngine;

public class Level7_6 : Level
{
    /// <summary>
    /// Adds nothing to the parameterless base constructor; configuration comes from the overrides
    /// below.
    /// </summary>
    public Level7_6() : base() { }


    /// <summary>
    /// Four distinct values in rising order, 15000 to 20000, totalling 15000 + 16000 + 18000 +
    /// 20000 = 69000, the highest sum among Level7_3 through Level7_6.
    /// </summary>
    protected override void InitPowers()
    {
        LevelController.AddPower(15000);
        LevelController.AddPower(16000);
        LevelController.AddPower(18000);
        LevelController.AddPower(20000);
    }

    /// <summary>
    /// Numbers 40, 90, 50, 50, 50 and 30 add up to 310; Green's is the largest.
    /// </summary>
    protected override void InitColors()
    {
        LevelController.AddColorToLevel(QuadColors.White, 40);
        LevelController.AddColorToLevel(QuadColors.Green, 90);
        LevelController.AddColorToLevel(QuadColors.Blue, 50);
        LevelController.AddColorToLevel(QuadColors.Red, 50);
        LevelController.AddColorToLevel(QuadColors.Yellow, 50);
        LevelController.AddColorToLevel(QuadColors.Purple, 30);
    }

    /// <summary>
    /// Same arguments, 900, 10 and true, as the other level classes here.
    /// </summary>
    protected override void InitBlockFreezeWeigths()
    {
        SetFreezeData(900, 10, true);
    }

    /// <summary>
    /// Public, unlike the other overrides. SetLevelTime runs first, then every call passes 1 or 2,
    /// a second value between 5 and 1000, and 3.
    /// </summary>
    public override void InitWaves()
    {
		SetLevelTime(200);
        
		AddBotToWave(1, 5, 3);
		AddBotToWave(1, 10, 3);
		AddBotToWave(2, 13, 3);
		AddBotToWave(1, 15, 3);
		AddBotToWave(1, 18, 3);
		AddBotToWave(2, 20, 3);
		AddBotToWave(1, 22, 3);
		AddBotToWave(1, 25, 3);
		AddBotToWave(1, 28, 3);
		// The second argument 30 appears in two consecutive calls, with first arguments 2 and then
		// 1.
		AddBotToWave(2, 30, 3);
		AddBotToWave(1, 30, 3);
		AddBotToWave(1, 35, 3);
		AddBotToWave(1, 40, 3);
		AddBotToWave(2, 45, 3);
		AddBotToWave(1, 46, 3);
		AddBotToWave(2, 50, 3);
		AddBotToWave(1, 51, 3);
		AddBotToWave(1, 55, 3);
		AddBotToWave(1, 60, 3);
		AddBotToWave(1, 66, 3);
		AddBotToWave(1, 70, 3);
		AddBotToWave(1, 75, 3);
		AddBotToWave(2, 82, 3);
		AddBotToWave(1, 80, 3);
		AddBotToWave(1, 85, 3);
		AddBotToWave(1, 90, 3);
		AddBotToWave(1, 95, 3);
		AddBotToWave(2, 100, 3);
		AddBotToWave(1, 105, 3);
		AddBotToWave(1, 110, 3);
		AddBotToWave(1, 115, 3);
		AddBotToWave(1, 120, 3);
		AddBotToWave(1, 130, 3);
		AddBotToWave(2, 135, 3);
		AddBotToWave(1, 140, 3);
		AddBotToWave(1, 150, 3);
		AddBotToWave(2, 160, 3);
		AddBotToWave(1, 165, 3);
		AddBotToWave(1, 170, 3);
		AddBotToWave(2, 180, 3);
		AddBotToWave(1, 190, 3);
		AddBotToWave(1, 195, 3);
		AddBotToWave(1, 200, 3);
		AddBotToWave(2, 220, 3);
		AddBotToWave(1, 222, 3);
		AddBotToWave(1, 240, 3);
		AddBotToWave(2, 245, 3);
		AddBotToWave(1, 250, 3);
		AddBotToWave(1, 260, 3);
		AddBotToWave(1, 265, 3);
		AddBotToWave(1, 270, 3);
		AddBotToWave(2, 275, 3);
		AddBotToWave(2, 280, 3);
		AddBotToWave(1, 290, 3);
		AddBotToWave(1, 300, 3);
		AddBotToWave(2, 310, 3);
		AddBotToWave(1, 315, 3);
		AddBotToWave(1, 330, 3);
		AddBotToWave(1, 340, 3);
		AddBotToWave(2, 345, 3);
		AddBotToWave(1, 360, 3);
		AddBotToWave(1, 365, 3);
		AddBotToWave(1, 370, 3);
		// The value 380 is shared the same way, with first arguments 2 and then 1.
		AddBotToWave(2, 380, 3);
		AddBotToWave(1, 380, 3);
		AddBotToWave(1, 385, 3);
		AddBotToWave(2, 390, 3);
		AddBotToWave(1, 400, 3);
		AddBotToWave(1, 405, 3);
		AddBotToWave(1, 410, 3);
		AddBotToWave(1, 415, 3);
		AddBotToWave(1, 420, 3);
		AddBotToWave(1, 430, 3);
		AddBotToWave(2, 440, 3);
		AddBotToWave(1, 450, 3);
		AddBotToWave(2, 455, 3);
		AddBotToWave(1, 460, 3);
		AddBotToWave(1, 480, 3);
		AddBotToWave(2, 490, 3);
		AddBotToWave(1, 500, 3);
		AddBotToWave(1, 505, 3);
		AddBotToWave(1, 510, 3);
		AddBotToWave(1, 515, 3);
		AddBotToWave(2, 520, 3);
		AddBotToWave(1, 530, 3);
		AddBotToWave(2, 540, 3);
		AddBotToWave(1, 545, 3);
		AddBotToWave(1, 560, 3);
		AddBotToWave(1, 590, 3);
		AddBotToWave(1, 600, 3);
		AddBotToWave(1, 605, 3);
		AddBotToWave(2, 608, 3);
		AddBotToWave(1, 610, 3);
		AddBotToWave(1, 615, 3);
		AddBotToWave(1, 620, 3);
		AddBotToWave(1, 630, 3);
		AddBotToWave(2, 635, 3);
		AddBotToWave(1, 640, 3);
		AddBotToWave(1, 680, 3);
		AddBotToWave(1, 700, 3);
		AddBotToWave(2, 720, 3);
		AddBotToWave(1, 730, 3);
		AddBotToWave(1, 740, 3);
		AddBotToWave(1, 750, 3);
		AddBotToWave(1, 760, 3);
		AddBotToWave(1, 777, 3);
		AddBotToWave(2, 790, 3);
		AddBotToWave(1, 800, 3);
		AddBotToWave(1, 810, 3);
		AddBotToWave(1, 820, 3);
		AddBotToWave(1, 830, 3);
		AddBotToWave(1, 840, 3);
		AddBotToWave(2, 850, 3);
		AddBotToWave(1, 860, 3);
		AddBotToWave(1, 865, 3);
		AddBotToWave(1, 870, 3);
		AddBotToWave(1, 875, 3);
		AddBotToWave(1, 880, 3);
		AddBotToWave(1, 890, 3);
		AddBotToWave(1, 900, 3);
		AddBotToWave(1, 905, 3);
		AddBotToWave(1, 910, 3);
		AddBotToWave(1, 920, 3);
		AddBotToWave(1, 950, 3);
		AddBotToWave(1, 980, 3);
		AddBotToWave(2, 990, 3);
		// Final entry, with the largest second argument, 1000.
		AddBotToWave(1, 1000, 3);
    }
}
