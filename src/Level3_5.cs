/*
 * Configures a level through overrides of Level: two AddPower values, six colour entries, one
 * SetFreezeData call, a level time of 400 and thirteen AddBotToWave calls. The class declares no
 * fields, so all of its state goes through LevelController and the base class.
 */
using UnityEngine;

public class Level3_5: Level
{
	public Level3_5() : base()
	{
	}

	protected override void InitPowers()
	{
		// The values rise from 300 to 350, while Level3_6 and Level3_7 pass 350 twice.
		LevelController.AddPower(300f);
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

		 //Level 3-5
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
