/// <summary>
/// Overrides the four Init methods of Level, with a constructor that only calls base. InitPowers
/// passes 250 and then 300 to AddPower. Six AddColorToLevel entries run from Purple 30 to Green 90,
/// and SetFreezeData gets (900, 10, true). Level time is 400, and thirteen AddBotToWave calls span
/// second arguments 10 to 460, with third arguments from 1 to 3.
/// </summary>
public class Level3_3 : Level
{
	public Level3_3() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(250);
		LevelController.AddPower(300);
	}

	protected override void InitColors()
	{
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
}
