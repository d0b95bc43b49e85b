/// <summary>
/// Fills in a Level through four Init overrides, and the constructor does nothing beyond base.
/// AddPower is called twice with 300. Six QuadColors are added with values between 30 and 90, and
/// freeze data is (900, 10, true). The public InitWaves sets level time 400, then adds thirteen
/// bots whose second argument climbs from 10 to 460.
/// </summary>
public class Level3_4 : Level
{
	public Level3_4() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(300);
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
