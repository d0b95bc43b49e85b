/// <summary>
/// Configures a Level via four Init overrides, with a constructor that only chains to base.
/// AddPower is called with 150 and then 100, and six AddColorToLevel entries span 30 to 90.
/// SetFreezeData receives (900, 10, false). InitWaves sets level time to 200 and then adds thirteen
/// bots whose second arguments run from 10 to 460.
/// </summary>
public class Level2_4 : Level
{
	public Level2_4() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(150);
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
		SetFreezeData(900, 10, false);
	}

	public override void InitWaves()
	{
		SetLevelTime(200);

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
