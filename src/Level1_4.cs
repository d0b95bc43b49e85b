/// <summary>
/// Supplies this Level's setup through four Init overrides, leaving the constructor as a bare base
/// call. It passes 100 to AddPower, six colors weighted 30 to 90, and freeze data (9000, 1, false).
/// InitWaves sets the level time to 500 before its thirteen AddBotToWave calls, whose second
/// argument runs from 10 to 460.
/// </summary>
public class Level1_4 : Level
{
	public Level1_4() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(100);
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
		SetLevelTime(500);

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
