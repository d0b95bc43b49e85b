/*
 * Holds one level's setup as overrides of Level's hooks. Four power values and six colour entries
 * go to LevelController's static methods, and SetFreezeData receives 900, 10, true. InitWaves then
 * calls SetLevelTime followed by 74 AddBotToWave calls. Every call except those in InitPowers
 * repeats Level6_1's arguments, and the class stores no fields, so the literals are the whole
 * configuration.
 */
using UnityEngine;

public class Level6_5 : Level
{
	/// <summary>
	/// Empty; setup lives in the overrides.
	/// </summary>
	public Level6_5()
	{
	}

	protected override void InitPowers()
	{
		// Four entries totalling 28000f: 5000f, 7000f, then 8000f passed twice as separate calls.
		LevelController.AddPower(5000f);
		LevelController.AddPower(7000f);
		LevelController.AddPower(8000f);
		LevelController.AddPower(8000f);
	}

	protected override void InitColors()
	{
		// Six colours whose integers total 310, the same as every other level class.
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}

	protected override void InitBlockFreezeWeigths()
	{
		// Same freeze arguments as in all the level classes.
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves()
	{
		SetLevelTime(300f);
		// All 74 calls pass 3 as the third argument and 1 or 2 as the first. Second arguments lie
		// between 10f and 1000f, and 25 calls use first argument 2.
		AddBotToWave(1, 10f, 3);
		AddBotToWave(1, 15f, 3);
		AddBotToWave(2, 20f, 3);
		AddBotToWave(2, 30f, 3);
		// This call repeats the 30f of the call above, changing only the first argument.
		AddBotToWave(1, 30f, 3);
		AddBotToWave(1, 40f, 3);
		AddBotToWave(2, 45f, 3);
		AddBotToWave(2, 50f, 3);
		AddBotToWave(1, 55f, 3);
		AddBotToWave(1, 60f, 3);
		// Source order governs the calls, so 82f is passed before the following 80f entry.
		AddBotToWave(2, 82f, 3);
		AddBotToWave(1, 80f, 3);
		AddBotToWave(1, 90f, 3);
		AddBotToWave(2, 100f, 3);
		AddBotToWave(1, 120f, 3);
		AddBotToWave(1, 130f, 3);
		AddBotToWave(2, 135f, 3);
		AddBotToWave(1, 150f, 3);
		AddBotToWave(2, 160f, 3);
		AddBotToWave(1, 170f, 3);
		AddBotToWave(2, 180f, 3);
		AddBotToWave(1, 190f, 3);
		AddBotToWave(1, 200f, 3);
		AddBotToWave(2, 220f, 3);
		AddBotToWave(1, 222f, 3);
		AddBotToWave(1, 240f, 3);
		AddBotToWave(2, 245f, 3);
		AddBotToWave(1, 250f, 3);
		AddBotToWave(1, 270f, 3);
		AddBotToWave(2, 280f, 3);
		AddBotToWave(1, 290f, 3);
		AddBotToWave(1, 300f, 3);
		AddBotToWave(2, 310f, 3);
		AddBotToWave(1, 315f, 3);
		AddBotToWave(1, 330f, 3);
		AddBotToWave(1, 340f, 3);
		AddBotToWave(2, 345f, 3);
		AddBotToWave(1, 360f, 3);
		AddBotToWave(1, 370f, 3);
		AddBotToWave(2, 380f, 3);
		AddBotToWave(1, 385f, 3);
		AddBotToWave(2, 390f, 3);
		AddBotToWave(1, 400f, 3);
		AddBotToWave(1, 420f, 3);
		AddBotToWave(1, 430f, 3);
		AddBotToWave(2, 440f, 3);
		AddBotToWave(1, 450f, 3);
		AddBotToWave(2, 455f, 3);
		AddBotToWave(1, 460f, 3);
		AddBotToWave(1, 480f, 3);
		AddBotToWave(2, 490f, 3);
		AddBotToWave(1, 500f, 3);
		AddBotToWave(2, 520f, 3);
		AddBotToWave(1, 530f, 3);
		AddBotToWave(2, 540f, 3);
		AddBotToWave(1, 545f, 3);
		AddBotToWave(1, 560f, 3);
		AddBotToWave(1, 590f, 3);
		AddBotToWave(1, 600f, 3);
		AddBotToWave(1, 640f, 3);
		AddBotToWave(1, 680f, 3);
		AddBotToWave(1, 700f, 3);
		AddBotToWave(2, 720f, 3);
		AddBotToWave(1, 760f, 3);
		AddBotToWave(2, 790f, 3);
		AddBotToWave(1, 800f, 3);
		AddBotToWave(1, 840f, 3);
		AddBotToWave(2, 850f, 3);
		AddBotToWave(1, 880f, 3);
		AddBotToWave(1, 920f, 3);
		AddBotToWave(1, 950f, 3);
		AddBotToWave(1, 980f, 3);
		AddBotToWave(2, 990f, 3);
		AddBotToWave(1, 1000f, 3);
	}
}
