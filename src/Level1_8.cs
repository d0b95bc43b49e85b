/// <summary>
/// Overrides the four Init methods of Level, and the constructor only calls base. A single AddPower
/// call passes 200, six colors are added with values from 30 to 90, and freeze data is (9000, 1,
/// false). The public InitWaves sets level time 400, then adds thirteen bots whose second argument
/// rises from 10 to 460.
/// </summary>
public class Level1_8 : Level
{
	public Level1_8() : base()
	{
		
	}

	protected override void InitPowers()
	{
		LevelController.AddPower(200);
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
