/*
 * Registers the same colours, freeze data, level time and wave list as Level3_6, and the same two
 * AddPower values of 350, through overrides that the Level base declares.
 */
using UnityEngine;

public class Level3_7: Level
{
	public Level3_7() : base()
	{
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(350f);
		LevelController.AddPower(350f);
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
		SetFreezeData(900,10,true);
	}

	public override void InitWaves()
	{
		SetLevelTime(400f);

		 //Level 3-7
		AddBotToWave(1,10,1);
		AddBotToWave(2,30,1);
		AddBotToWave(1,60,1);
		AddBotToWave(2,100,2);
		AddBotToWave(1,130,1);
		AddBotToWave(2,160,1);
		AddBotToWave(1,200,2);
		AddBotToWave(2,220,1);
		AddBotToWave(1,250,2);
		AddBotToWave(2,280,2);
		
		// After the blank line come three entries, at 340, 380 and 460. The last of them carries
		// the only third argument of 3 in this list.
		AddBotToWave(1,340,2);
		AddBotToWave(2,380,2);
		AddBotToWave(1,460,3);
		
	}
}
