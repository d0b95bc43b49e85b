/*
 * Sets up one level by overriding Level's hooks with fixed literals. It passes three power values
 * and six colour entries to static LevelController methods, makes one SetFreezeData call, then
 * calls SetLevelTime followed by 60 AddBotToWave calls. The class keeps no fields, so changing the
 * level means editing the literals in these method bodies.
 */
using UnityEngine;

public class Level5_9 : Level
{
	/// <summary>
	/// Empty; the constructor does no setup, and all configuration sits in the overrides below.
	/// </summary>
	public Level5_9()
	{
	}

	protected override void InitPowers()
	{
		// Each call is a separate entry, so 1200f is passed twice rather than once; the three
		// values total 3900f.
		LevelController.AddPower(1200f);
		LevelController.AddPower(1200f);
		LevelController.AddPower(1500f);
	}

	protected override void InitColors()
	{
		// Six colours are passed with the integers 40, 90, 50, 50, 50 and 30, which total 310, and
		// Green gets the largest.
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}

	protected override void InitBlockFreezeWeigths()
	{
		// The arguments 900, 10 and true are the same in every level class in this set.
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves()
	{
		SetLevelTime(300f);
		// Second arguments never decrease, running from 10f to 1200f. First arguments are only 1
		// or 2, and 16 calls use 2. Third arguments range from 1 to 3.
		AddBotToWave(1, 10f, 1);
		AddBotToWave(1, 20f, 1);
		AddBotToWave(2, 30f, 2);
		AddBotToWave(1, 40f, 1);
		AddBotToWave(2, 50f, 2);
		AddBotToWave(1, 60f, 3);
		AddBotToWave(1, 80f, 1);
		AddBotToWave(2, 82f, 1);
		AddBotToWave(1, 90f, 2);
		AddBotToWave(1, 100f, 3);
		AddBotToWave(1, 120f, 1);
		AddBotToWave(2, 130f, 2);
		AddBotToWave(1, 150f, 2);
		AddBotToWave(2, 160f, 2);
		// This call shares 160f with the one above but passes a different first argument, so both
		// entries are passed.
		AddBotToWave(1, 160f, 2);
		AddBotToWave(1, 180f, 3);
		AddBotToWave(1, 200f, 3);
		AddBotToWave(1, 210f, 2);
		AddBotToWave(2, 220f, 2);
		AddBotToWave(1, 230f, 1);
		AddBotToWave(1, 250f, 1);
		AddBotToWave(1, 270f, 2);
		AddBotToWave(2, 280f, 3);
		AddBotToWave(1, 290f, 2);
		AddBotToWave(1, 300f, 1);
		AddBotToWave(1, 320f, 1);
		AddBotToWave(1, 340f, 3);
		AddBotToWave(1, 360f, 2);
		AddBotToWave(2, 380f, 2);
		AddBotToWave(1, 400f, 1);
		AddBotToWave(1, 420f, 2);
		AddBotToWave(2, 455f, 1);
		AddBotToWave(1, 500f, 2);
		AddBotToWave(1, 530f, 1);
		AddBotToWave(2, 540f, 3);
		AddBotToWave(1, 560f, 3);
		AddBotToWave(1, 590f, 2);
		AddBotToWave(1, 600f, 1);
		AddBotToWave(1, 640f, 1);
		AddBotToWave(1, 680f, 3);
		AddBotToWave(1, 700f, 2);
		AddBotToWave(2, 720f, 3);
		AddBotToWave(1, 760f, 2);
		AddBotToWave(2, 790f, 2);
		AddBotToWave(1, 800f, 2);
		AddBotToWave(1, 840f, 1);
		AddBotToWave(2, 850f, 3);
		AddBotToWave(1, 880f, 1);
		AddBotToWave(1, 920f, 3);
		AddBotToWave(1, 950f, 2);
		AddBotToWave(1, 980f, 2);
		AddBotToWave(2, 990f, 1);
		AddBotToWave(1, 1000f, 1);
		AddBotToWave(1, 1050f, 1);
		AddBotToWave(2, 1080f, 1);
		AddBotToWave(1, 1100f, 3);
		AddBotToWave(1, 1140f, 2);
		AddBotToWave(2, 1170f, 2);
		AddBotToWave(1, 1180f, 3);
		AddBotToWave(1, 1200f, 2);
	}
}
