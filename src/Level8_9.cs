/*
 * Holds one level's fixed setup: each of the four Level overrides only forwards literal values, to
 * LevelController for powers and colors and to inherited helpers for freeze data, time and bot
 * waves.
 */
using UnityEngine;

public class Level8_9 : Level
{
    #region Overrides of Level

    protected override void InitPowers()
    {
        // Five values are registered in ascending order, from 500 to 4000.
        LevelController.AddPower(500);
        LevelController.AddPower(1000);
        LevelController.AddPower(2000);
        LevelController.AddPower(3000);
        LevelController.AddPower(4000);
    }

    protected override void InitColors()
    {
        // The six numbers sum to 310, with Green the largest and Purple the smallest.
        LevelController.AddColorToLevel(QuadColors.White, 40);
        LevelController.AddColorToLevel(QuadColors.Green, 90);
        LevelController.AddColorToLevel(QuadColors.Blue, 50);
        LevelController.AddColorToLevel(QuadColors.Red, 50);
        LevelController.AddColorToLevel(QuadColors.Yellow, 50);
        LevelController.AddColorToLevel(QuadColors.Purple, 30);
    }

    protected override void InitBlockFreezeWeigths()
    {
        SetFreezeData(900, 10, true);
    }

    public override void InitWaves()
    {
        SetLevelTime(400);
        // Thirteen entries: the first argument alternates 1 and 2, the second rises from 10 to
        // 460, and the third grows from 1 to 3 and totals 21.
        AddBotToWave(1, 10, 1);
        AddBotToWave(2, 30, 1);
        AddBotToWave(1, 60, 1);
        AddBotToWave(2, 100, 2);
        AddBotToWave(1, 130, 1);
        AddBotToWave(2, 160, 1);
        AddBotToWave(1, 200, 2);
        AddBotToWave(2, 220, 1);
        AddBotToWave(1, 250, 2);
        AddBotToWave(2, 280, 2);
        AddBotToWave(1, 340, 2);
        AddBotToWave(2, 380, 2);
        AddBotToWave(1, 460, 3);
    }

    #endregion
}
