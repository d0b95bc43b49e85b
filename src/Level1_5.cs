/// <summary>
/// Fills in a Level via four Init overrides, and the empty constructor just calls base. AddPower
/// receives 120, and the six AddColorToLevel entries span Purple 30 to Green 90. Freeze data is
/// (9000, 1, false). SetLevelTime gets 400, followed by thirteen AddBotToWave calls with second
/// arguments from 10 to 460 and third arguments from 1 to 3.
/// </summary>
public class Level1_5 : Level
{
	public Level1_5() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(120);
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
		SetFreezeData(9000, 1, false);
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
