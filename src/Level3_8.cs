/*
 * Sets up a level through the Level overrides and differs from Level3_7 only in its AddPower pair,
 * 350 then 400. Across these files the powers rise while the colours, freeze data, time and waves
 * stay fixed.
 */
using UnityEngine;

public class Level3_8: Level
{
	public Level3_8() : base()
	{
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(350f);
		LevelController.AddPower(400f);
	}

	protected override void InitColors()
	{
		// The six second arguments total 40+90+50+50+50+30 = 310, the same in every level shown
		// here.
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

		 //Level 3-8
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
		
		AddBotToWave(1,340,2);
		AddBotToWave(2,380,2);
		AddBotToWave(1,460,3);
		
	}
}
