/*
 * Defines the last 3-series level shown, with both AddPower values at 400. Its colour, freeze,
 * time and wave calls repeat those of Level3_5 through Level3_8 unchanged.
 */
using UnityEngine;

public class Level3_9: Level
{
	public Level3_9() : base()
	{
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(400f);
		LevelController.AddPower(400f);
	}

	protected override void InitColors()
	{
		LevelController.AddColorToLevel(QuadColors.White,40);
		LevelController.AddColorToLevel(QuadColors.Green,90);
		LevelController.AddColorToLevel(QuadColors.Blue,50);
		LevelController.AddColorToLevel(QuadColors.Red,50);
		LevelController.AddColorToLevel(QuadColors.Yellow,50);
		LevelController.AddColorToLevel(QuadColors.Purple,30);
	}

	protected override void InitBlockFreezeWeigths()
	{
		// The arguments 900, 10 and true are the same in every level shown.
		SetFreezeData(900,10,true);
	}

	public override void InitWaves()
	{
		SetLevelTime(400f);

		 //Level 3-9
		AddBotToWave(1,10,1);
		// The list has thirteen entries, ten before the blank line and three after it.
		AddBotToWave(2,30,1);
		AddBotToWave(1,60,1);
		AddBotToWave(2,100,2);
		AddBotToWave(1,130,1);
		AddBotToWave(2,160,1);
		AddBotToWave(1,200,2);
		AddBotToWave(2,220,1);
		AddBotToWave(1,250,2);
		AddBotToWave(2,280,2);
		
		AddBotToWave(1,340,2);
		AddBotToWave(2,380,2);
		AddBotToWave(1,460,3);
		
	}
}
