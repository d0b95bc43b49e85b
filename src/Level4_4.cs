/*
 * Builds a level from fixed literals through overrides of Level. Compared with Level4_3, it raises
 * the first AddPower value from 300 to 500 and keeps the colours, freeze data, the 400 level time
 * and all 43 wave entries.
 */
using UnityEngine;

public class Level4_4: Level
{
	public Level4_4() : base()
	{
	}

	protected override void InitPowers()
	{
		// The first two power values now match at 500, just as Level4_7 and Level4_8 match at 600.
		LevelController.AddPower(500f);
		LevelController.AddPower(500f);
		LevelController.AddPower(800f);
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

		 //Level 4-4
		AddBotToWave(1,10,1);
		AddBotToWave(2,30,2);
		AddBotToWave(2,50,2);
		AddBotToWave(1,60,3);
		AddBotToWave(2,82,1);
		AddBotToWave(1,90,1);
				
		// The three groups hold 6, 16 and 21 entries, 43 in all, each listed in ascending order of
		// the second argument.
		AddBotToWave(1,150,2);
		AddBotToWave(2,160,2);
		AddBotToWave(1,180,3);
		AddBotToWave(1,200,3);
		AddBotToWave(2,220,2);
		AddBotToWave(1,250,1);
		AddBotToWave(2,280,3);
		AddBotToWave(1,300,1);
		AddBotToWave(1,320,1);
		AddBotToWave(2,340,1);
		AddBotToWave(1,360,2);
		AddBotToWave(2,380,2);
		AddBotToWave(1,400,3);
		AddBotToWave(1,420,3);
		AddBotToWave(1,440,2);
		AddBotToWave(2,455,1);
				
		// The gap before this group, from 455 to 500, is 45, compared with 60 between the first
		// two groups (90 to 150).
		AddBotToWave(1,500,2);
		AddBotToWave(1,530,1);
		AddBotToWave(2,540,3);
		AddBotToWave(1,560,3);
		AddBotToWave(1,590,2);
		AddBotToWave(1,600,1);
		AddBotToWave(1,640,1);
		AddBotToWave(1,680,3);
		AddBotToWave(1,700,2);
		AddBotToWave(2,720,3);
		AddBotToWave(1,760,2);
		AddBotToWave(2,790,2);
		AddBotToWave(1,800,2);
		AddBotToWave(1,840,1);
		AddBotToWave(2,850,3);
		AddBotToWave(1,880,1);
		AddBotToWave(1,920,3);
		AddBotToWave(1,950,2);
		AddBotToWave(1,980,2);
		AddBotToWave(2,990,1);
		AddBotToWave(1,1000,1);
	}
}
