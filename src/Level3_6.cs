/*
 * Supplies level data through overrides of Level by passing fixed literals to LevelController,
 * SetFreezeData, SetLevelTime and AddBotToWave. It passes 350 to AddPower twice and otherwise
 * matches Level3_7 call for call.
 */
using UnityEngine;

public class Level3_6: Level
{
	public Level3_6() : base()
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

		 //Level 3-6
		AddBotToWave(1,10,1);
		// Entries are listed in ascending order of the second argument, from 10 to 460, and the
		// first argument alternates strictly between 1 and 2.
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
