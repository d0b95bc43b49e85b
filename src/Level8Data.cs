/*
 * Defines seven Level subclasses, Level8_1 through Level8_7, built the same way as the Level7
 * classes. Each overrides InitPowers, InitColors, InitBlockFreezeWeigths and InitWaves to hand
 * fixed values to LevelController or to the inherited Level members SetFreezeData, SetLevelTime
 * and AddBotToWave. Level8_1 to Level8_5 are identical in every value. Level8_6 and Level8_7 are
 * identical to each other and differ from the first five only in their first power, 500 instead of
 * 1500. All seven share a 13-entry wave list and a level time of 400.
 */
using UnityEngine;
/// <summary>
/// Level8_2 through Level8_5 repeat this class exactly, so an edit meant for all of them has to be
/// made in each class.
/// </summary>
public class Level8_1 : Level 
{
	/// <summary>
	/// Only chains to the base constructor. All data comes from the overrides.
	/// </summary>
	public Level8_1() : base()
	{
	}

	/// <summary>
	/// Makes five AddPower calls, one more than the Level7 classes. The first value, 1500, is
	/// larger than the second, 1000, after which the values rise to 4000.
	/// </summary>
	protected override void InitPowers ()
	{
		LevelController.AddPower(1500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	/// <summary>
	/// Same six colors and integers as the Level7 classes, summing to 310.
	/// </summary>
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	/// <summary>
	/// Same (900, 10, true) as Level7_7 and Level7_8.
	/// </summary>
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	/// <summary>
	/// Public like the Level7 versions. It calls SetLevelTime first, then makes 13 AddBotToWave
	/// calls whose second arguments rise strictly from 10 to 460.
	/// </summary>
	public override void InitWaves ()
	{
		// 400 is used by all seven Level8 classes, compared with 100 to 180 in the Level7 classes.
		SetLevelTime(400);
		// The first argument alternates 1, 2, 1, 2 through the whole list, starting and ending
		// with 1. The third argument is 1 or 2 until the final entry, rather than the constant 3
		// used in Level7.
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
		// The only entry in this list whose third argument is 3.
		AddBotToWave(1, 460, 3);
	}
}
/// <summary>
/// Identical to Level8_1 in all four overrides.
/// </summary>
public class Level8_2 : Level 
{
	public Level8_2() : base()
	{
	}

	protected override void InitPowers ()
	{
		LevelController.AddPower(1500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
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
/// <summary>
/// Identical to Level8_1 in all four overrides.
/// </summary>
public class Level8_3 : Level 
{
	public Level8_3() : base()
	{
	}

	protected override void InitPowers ()
	{
		LevelController.AddPower(1500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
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
/// <summary>
/// Identical to Level8_1 in all four overrides.
/// </summary>
public class Level8_4 : Level 
{
	public Level8_4() : base()
	{
	}

	protected override void InitPowers ()
	{
		LevelController.AddPower(1500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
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
/// <summary>
/// Identical to Level8_1 in all four overrides.
/// </summary>
public class Level8_5 : Level 
{
	public Level8_5() : base()
	{
	}

	protected override void InitPowers ()
	{
		LevelController.AddPower(1500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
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
/// <summary>
/// Matches Level8_1 except for the first power value.
/// </summary>
public class Level8_6 : Level 
{
	public Level8_6() : base()
	{
	}

	protected override void InitPowers ()
	{
		// 500 replaces the 1500 used by Level8_1 to Level8_5, which makes this power list ascend
		// from 500 to 4000. The other four values are unchanged.
		LevelController.AddPower(500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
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
/// <summary>
/// Identical to Level8_6, including the first power of 500.
/// </summary>
public class Level8_7 : Level 
{
	public Level8_7() : base()
	{
	}

	protected override void InitPowers ()
	{
		// Same five values as Level8_6, in the same order.
		LevelController.AddPower(500f);
		LevelController.AddPower(1000f);
		LevelController.AddPower(2000f);
		LevelController.AddPower(3000f);
		LevelController.AddPower(4000f);
	}
	
	protected override void InitColors ()
	{
		LevelController.AddColorToLevel(QuadColors.White, 40);
		LevelController.AddColorToLevel(QuadColors.Green, 90);
		LevelController.AddColorToLevel(QuadColors.Blue, 50);
		LevelController.AddColorToLevel(QuadColors.Red, 50);
		LevelController.AddColorToLevel(QuadColors.Yellow, 50);
		LevelController.AddColorToLevel(QuadColors.Purple, 30);
	}
	
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	public override void InitWaves ()
	{
		// Same level time and 13-entry list as every other Level8 class.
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
