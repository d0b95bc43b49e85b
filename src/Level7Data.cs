/*
 * Defines three concrete Level subclasses, Level7_7, Level7_8 and Level7_9, each of which only
 * supplies data through four overrides. InitPowers and InitColors pass values to LevelController.
 * InitBlockFreezeWeigths and InitWaves call SetFreezeData, SetLevelTime and AddBotToWave, which
 * these classes call unqualified and so inherit from Level. All three classes share the same color
 * table and the same 127-entry wave list. They differ in their power values, in the argument to
 * SetLevelTime (180, 150, 100) and, for Level7_9 only, in the second SetFreezeData argument.
 * Changing the shared wave list means editing all three copies by hand.
 */
using UnityEngine;
/// <summary>
/// Has the smallest powers of the three classes here and the longest level time, 180.
/// </summary>
public class Level7_7 : Level 
{
	/// <summary>
	/// Adds nothing beyond the base constructor, so every value this class contributes comes from
	/// the overrides below.
	/// </summary>
	public Level7_7() : base()
	{
	}

	/// <summary>
	/// Makes four AddPower calls in this order: 16000, 18000, 20000 and 20000, with the last two
	/// equal. Level7_8 and Level7_9 keep the count of four but use larger values.
	/// </summary>
	protected override void InitPowers ()
	{
		LevelController.AddPower(16000f);
		LevelController.AddPower(18000f);
		LevelController.AddPower(20000f);
		LevelController.AddPower(20000f);
	}
	
	/// <summary>
	/// Registers six colors, each with an integer, and the six integers sum to 310. Green gets the
	/// largest value, 90, and Purple the smallest, 30. The identical table appears in every class
	/// in this file and in Level8Data.cs, so a change here does not carry over to the others.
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
	/// Uses the arguments (900, 10, true), the same as Level7_8 and every Level8 class. Level7_9
	/// differs only in its second argument, 60.
	/// </summary>
	protected override void InitBlockFreezeWeigths ()
	{
		SetFreezeData(900, 10, true);
	}

	/// <summary>
	/// Public, unlike the three protected overrides above, so code outside the Level hierarchy can
	/// call it directly. SetLevelTime is called once, before any AddBotToWave call. The 127
	/// AddBotToWave calls that follow are the same in all three classes of this file.
	/// </summary>
	public override void InitWaves ()
	{
		// 180 here, 150 in Level7_8 and 100 in Level7_9. This is the only value in InitWaves that
		// differs between the three classes.
		SetLevelTime(180);
		// In every entry of this list the first argument is 1 or 2 and the third is always 3. The
		// second argument starts at 5 and reaches 1000 in the last entry.
		AddBotToWave(1, 5, 3);
		AddBotToWave(1, 10, 3);
		AddBotToWave(2, 13, 3);
		AddBotToWave(1, 15, 3);
		AddBotToWave(1, 18, 3);
		AddBotToWave(2, 20, 3);
		AddBotToWave(1, 22, 3);
		AddBotToWave(1, 25, 3);
		AddBotToWave(1, 28, 3);
		// This entry and the next both pass 30 as the second argument, one with first argument 2
		// and one with 1.
		AddBotToWave(2, 30, 3);
		AddBotToWave(1, 30, 3);
		AddBotToWave(1, 35, 3);
		AddBotToWave(1, 40, 3);
		AddBotToWave(2, 45, 3);
		AddBotToWave(1, 46, 3);
		AddBotToWave(2, 50, 3);
		AddBotToWave(1, 51, 3);
		AddBotToWave(1, 55, 3);
		AddBotToWave(1, 60, 3);
		AddBotToWave(1, 66, 3);
		AddBotToWave(1, 70, 3);
		AddBotToWave(1, 75, 3);
		// The entry with second argument 82 is written before the entry with 80. Any code that
		// depends on the order of calls sees them in that order.
		AddBotToWave(2, 82, 3);
		AddBotToWave(1, 80, 3);
		AddBotToWave(1, 85, 3);
		AddBotToWave(1, 90, 3);
		AddBotToWave(1, 95, 3);
		AddBotToWave(2, 100, 3);
		AddBotToWave(1, 105, 3);
		AddBotToWave(1, 110, 3);
		AddBotToWave(1, 115, 3);
		AddBotToWave(1, 120, 3);
		AddBotToWave(1, 130, 3);
		AddBotToWave(2, 135, 3);
		AddBotToWave(1, 140, 3);
		AddBotToWave(1, 150, 3);
		AddBotToWave(2, 160, 3);
		AddBotToWave(1, 165, 3);
		AddBotToWave(1, 170, 3);
		AddBotToWave(2, 180, 3);
		AddBotToWave(1, 190, 3);
		AddBotToWave(1, 195, 3);
		AddBotToWave(1, 200, 3);
		AddBotToWave(2, 220, 3);
		AddBotToWave(1, 222, 3);
		AddBotToWave(1, 240, 3);
		AddBotToWave(2, 245, 3);
		AddBotToWave(1, 250, 3);
		AddBotToWave(1, 260, 3);
		AddBotToWave(1, 265, 3);
		AddBotToWave(1, 270, 3);
		AddBotToWave(2, 275, 3);
		AddBotToWave(2, 280, 3);
		AddBotToWave(1, 290, 3);
		AddBotToWave(1, 300, 3);
		AddBotToWave(2, 310, 3);
		AddBotToWave(1, 315, 3);
		AddBotToWave(1, 330, 3);
		AddBotToWave(1, 340, 3);
		AddBotToWave(2, 345, 3);
		AddBotToWave(1, 360, 3);
		AddBotToWave(1, 365, 3);
		AddBotToWave(1, 370, 3);
		// As at 30 earlier, two entries share a second argument, 380, here with first arguments 2
		// and then 1.
		AddBotToWave(2, 380, 3);
		AddBotToWave(1, 380, 3);
		AddBotToWave(1, 385, 3);
		AddBotToWave(2, 390, 3);
		AddBotToWave(1, 400, 3);
		AddBotToWave(1, 405, 3);
		AddBotToWave(1, 410, 3);
		AddBotToWave(1, 415, 3);
		AddBotToWave(1, 420, 3);
		AddBotToWave(1, 430, 3);
		AddBotToWave(2, 440, 3);
		AddBotToWave(1, 450, 3);
		AddBotToWave(2, 455, 3);
		AddBotToWave(1, 460, 3);
		AddBotToWave(1, 480, 3);
		AddBotToWave(2, 490, 3);
		AddBotToWave(1, 500, 3);
		AddBotToWave(1, 505, 3);
		AddBotToWave(1, 510, 3);
		AddBotToWave(1, 515, 3);
		AddBotToWave(2, 520, 3);
		AddBotToWave(1, 530, 3);
		AddBotToWave(2, 540, 3);
		AddBotToWave(1, 545, 3);
		AddBotToWave(1, 560, 3);
		AddBotToWave(1, 590, 3);
		AddBotToWave(1, 600, 3);
		AddBotToWave(1, 605, 3);
		AddBotToWave(2, 608, 3);
		AddBotToWave(1, 610, 3);
		AddBotToWave(1, 615, 3);
		AddBotToWave(1, 620, 3);
		AddBotToWave(1, 630, 3);
		AddBotToWave(2, 635, 3);
		AddBotToWave(1, 640, 3);
		AddBotToWave(1, 680, 3);
		AddBotToWave(1, 700, 3);
		AddBotToWave(2, 720, 3);
		AddBotToWave(1, 730, 3);
		AddBotToWave(1, 740, 3);
		AddBotToWave(1, 750, 3);
		AddBotToWave(1, 760, 3);
		AddBotToWave(1, 777, 3);
		AddBotToWave(2, 790, 3);
		AddBotToWave(1, 800, 3);
		AddBotToWave(1, 810, 3);
		AddBotToWave(1, 820, 3);
		AddBotToWave(1, 830, 3);
		AddBotToWave(1, 840, 3);
		AddBotToWave(2, 850, 3);
		AddBotToWave(1, 860, 3);
		AddBotToWave(1, 865, 3);
		AddBotToWave(1, 870, 3);
		AddBotToWave(1, 875, 3);
		AddBotToWave(1, 880, 3);
		AddBotToWave(1, 890, 3);
		AddBotToWave(1, 900, 3);
		AddBotToWave(1, 905, 3);
		AddBotToWave(1, 910, 3);
		AddBotToWave(1, 920, 3);
		AddBotToWave(1, 950, 3);
		AddBotToWave(1, 980, 3);
		AddBotToWave(2, 990, 3);
		// Last entry of the shared list. Its second argument, 1000, is the largest passed to
		// AddBotToWave in this file.
		AddBotToWave(1, 1000, 3);
	}
}

/// <summary>
/// Same color table, freeze data and wave list as Level7_7. It differs only in its powers and in a
/// level time of 150.
/// </summary>
public class Level7_8 : Level 
{
	public Level7_8() : base()
	{
	}

	/// <summary>
	/// Three powers of 20000 followed by one of 25000, still four calls in total.
	/// </summary>
	protected override void InitPowers ()
	{
		LevelController.AddPower(20000f);
		LevelController.AddPower(20000f);
		LevelController.AddPower(20000f);
		LevelController.AddPower(25000f);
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
		// Shorter than Level7_7's 180 while the wave list stays the same.
		SetLevelTime(150);
		// The list from here to the end of the method matches Level7_7 entry for entry, all 127
		// calls.
		AddBotToWave(1, 5, 3);
		AddBotToWave(1, 10, 3);
		AddBotToWave(2, 13, 3);
		AddBotToWave(1, 15, 3);
		AddBotToWave(1, 18, 3);
		AddBotToWave(2, 20, 3);
		AddBotToWave(1, 22, 3);
		AddBotToWave(1, 25, 3);
		AddBotToWave(1, 28, 3);
		AddBotToWave(2, 30, 3);
		AddBotToWave(1, 30, 3);
		AddBotToWave(1, 35, 3);
		AddBotToWave(1, 40, 3);
		AddBotToWave(2, 45, 3);
		AddBotToWave(1, 46, 3);
		AddBotToWave(2, 50, 3);
		AddBotToWave(1, 51, 3);
		AddBotToWave(1, 55, 3);
		AddBotToWave(1, 60, 3);
		AddBotToWave(1, 66, 3);
		AddBotToWave(1, 70, 3);
		AddBotToWave(1, 75, 3);
		AddBotToWave(2, 82, 3);
		AddBotToWave(1, 80, 3);
		AddBotToWave(1, 85, 3);
		AddBotToWave(1, 90, 3);
		AddBotToWave(1, 95, 3);
		AddBotToWave(2, 100, 3);
		AddBotToWave(1, 105, 3);
		AddBotToWave(1, 110, 3);
		AddBotToWave(1, 115, 3);
		AddBotToWave(1, 120, 3);
		AddBotToWave(1, 130, 3);
		AddBotToWave(2, 135, 3);
		AddBotToWave(1, 140, 3);
		AddBotToWave(1, 150, 3);
		AddBotToWave(2, 160, 3);
		AddBotToWave(1, 165, 3);
		AddBotToWave(1, 170, 3);
		AddBotToWave(2, 180, 3);
		AddBotToWave(1, 190, 3);
		AddBotToWave(1, 195, 3);
		AddBotToWave(1, 200, 3);
		AddBotToWave(2, 220, 3);
		AddBotToWave(1, 222, 3);
		AddBotToWave(1, 240, 3);
		AddBotToWave(2, 245, 3);
		AddBotToWave(1, 250, 3);
		AddBotToWave(1, 260, 3);
		AddBotToWave(1, 265, 3);
		AddBotToWave(1, 270, 3);
		AddBotToWave(2, 275, 3);
		AddBotToWave(2, 280, 3);
		AddBotToWave(1, 290, 3);
		AddBotToWave(1, 300, 3);
		AddBotToWave(2, 310, 3);
		AddBotToWave(1, 315, 3);
		AddBotToWave(1, 330, 3);
		AddBotToWave(1, 340, 3);
		AddBotToWave(2, 345, 3);
		AddBotToWave(1, 360, 3);
		AddBotToWave(1, 365, 3);
		AddBotToWave(1, 370, 3);
		AddBotToWave(2, 380, 3);
		AddBotToWave(1, 380, 3);
		AddBotToWave(1, 385, 3);
		AddBotToWave(2, 390, 3);
		AddBotToWave(1, 400, 3);
		AddBotToWave(1, 405, 3);
		AddBotToWave(1, 410, 3);
		AddBotToWave(1, 415, 3);
		AddBotToWave(1, 420, 3);
		AddBotToWave(1, 430, 3);
		AddBotToWave(2, 440, 3);
		AddBotToWave(1, 450, 3);
		AddBotToWave(2, 455, 3);
		AddBotToWave(1, 460, 3);
		AddBotToWave(1, 480, 3);
		AddBotToWave(2, 490, 3);
		AddBotToWave(1, 500, 3);
		AddBotToWave(1, 505, 3);
		AddBotToWave(1, 510, 3);
		AddBotToWave(1, 515, 3);
		AddBotToWave(2, 520, 3);
		AddBotToWave(1, 530, 3);
		AddBotToWave(2, 540, 3);
		AddBotToWave(1, 545, 3);
		AddBotToWave(1, 560, 3);
		AddBotToWave(1, 590, 3);
		AddBotToWave(1, 600, 3);
		AddBotToWave(1, 605, 3);
		AddBotToWave(2, 608, 3);
		AddBotToWave(1, 610, 3);
		AddBotToWave(1, 615, 3);
		AddBotToWave(1, 620, 3);
		AddBotToWave(1, 630, 3);
		AddBotToWave(2, 635, 3);
		AddBotToWave(1, 640, 3);
		AddBotToWave(1, 680, 3);
		AddBotToWave(1, 700, 3);
		AddBotToWave(2, 720, 3);
		AddBotToWave(1, 730, 3);
		AddBotToWave(1, 740, 3);
		AddBotToWave(1, 750, 3);
		AddBotToWave(1, 760, 3);
		AddBotToWave(1, 777, 3);
		AddBotToWave(2, 790, 3);
		AddBotToWave(1, 800, 3);
		AddBotToWave(1, 810, 3);
		AddBotToWave(1, 820, 3);
		AddBotToWave(1, 830, 3);
		AddBotToWave(1, 840, 3);
		AddBotToWave(2, 850, 3);
		AddBotToWave(1, 860, 3);
		AddBotToWave(1, 865, 3);
		AddBotToWave(1, 870, 3);
		AddBotToWave(1, 875, 3);
		AddBotToWave(1, 880, 3);
		AddBotToWave(1, 890, 3);
		AddBotToWave(1, 900, 3);
		AddBotToWave(1, 905, 3);
		AddBotToWave(1, 910, 3);
		AddBotToWave(1, 920, 3);
		AddBotToWave(1, 950, 3);
		AddBotToWave(1, 980, 3);
		AddBotToWave(2, 990, 3);
		AddBotToWave(1, 1000, 3);
	}
}
/// <summary>
/// Has the largest powers, the shortest level time (100) and the only second SetFreezeData argument
/// of 60 in this file.
/// </summary>
public class Level7_9 : Level 
{
	public Level7_9() : base()
	{
	}

	protected override void InitPowers ()
	{
		// Three powers of 25000 followed by one of 30000.
		LevelController.AddPower(25000f);
		LevelController.AddPower(25000f);
		LevelController.AddPower(25000f);
		LevelController.AddPower(30000f);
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
		// The second argument is 60 here, where every other class in this file and in
		// Level8Data.cs passes 10. The first and third arguments are unchanged.
		SetFreezeData(900, 60, true);
	}

	public override void InitWaves ()
	{		
		// The smallest level time in this file, used with the same 127 entries as the other two
		// classes.
		SetLevelTime(100);
		// Same 127 entries as Level7_7 and Level7_8.
		AddBotToWave(1, 5, 3);
		AddBotToWave(1, 10, 3);
		AddBotToWave(2, 13, 3);
		AddBotToWave(1, 15, 3);
		AddBotToWave(1, 18, 3);
		AddBotToWave(2, 20, 3);
		AddBotToWave(1, 22, 3);
		AddBotToWave(1, 25, 3);
		AddBotToWave(1, 28, 3);
		AddBotToWave(2, 30, 3);
		AddBotToWave(1, 30, 3);
		AddBotToWave(1, 35, 3);
		AddBotToWave(1, 40, 3);
		AddBotToWave(2, 45, 3);
		AddBotToWave(1, 46, 3);
		AddBotToWave(2, 50, 3);
		AddBotToWave(1, 51, 3);
		AddBotToWave(1, 55, 3);
		AddBotToWave(1, 60, 3);
		AddBotToWave(1, 66, 3);
		AddBotToWave(1, 70, 3);
		AddBotToWave(1, 75, 3);
		AddBotToWave(2, 82, 3);
		AddBotToWave(1, 80, 3);
		AddBotToWave(1, 85, 3);
		AddBotToWave(1, 90, 3);
		AddBotToWave(1, 95, 3);
		AddBotToWave(2, 100, 3);
		AddBotToWave(1, 105, 3);
		AddBotToWave(1, 110, 3);
		AddBotToWave(1, 115, 3);
		AddBotToWave(1, 120, 3);
		AddBotToWave(1, 130, 3);
		AddBotToWave(2, 135, 3);
		AddBotToWave(1, 140, 3);
		AddBotToWave(1, 150, 3);
		AddBotToWave(2, 160, 3);
		AddBotToWave(1, 165, 3);
		AddBotToWave(1, 170, 3);
		AddBotToWave(2, 180, 3);
		AddBotToWave(1, 190, 3);
		AddBotToWave(1, 195, 3);
		AddBotToWave(1, 200, 3);
		AddBotToWave(2, 220, 3);
		AddBotToWave(1, 222, 3);
		AddBotToWave(1, 240, 3);
		AddBotToWave(2, 245, 3);
		AddBotToWave(1, 250, 3);
		AddBotToWave(1, 260, 3);
		AddBotToWave(1, 265, 3);
		AddBotToWave(1, 270, 3);
		AddBotToWave(2, 275, 3);
		AddBotToWave(2, 280, 3);
		AddBotToWave(1, 290, 3);
		AddBotToWave(1, 300, 3);
		AddBotToWave(2, 310, 3);
		AddBotToWave(1, 315, 3);
		AddBotToWave(1, 330, 3);
		AddBotToWave(1, 340, 3);
		AddBotToWave(2, 345, 3);
		AddBotToWave(1, 360, 3);
		AddBotToWave(1, 365, 3);
		AddBotToWave(1, 370, 3);
		AddBotToWave(2, 380, 3);
		AddBotToWave(1, 380, 3);
		AddBotToWave(1, 385, 3);
		AddBotToWave(2, 390, 3);
		AddBotToWave(1, 400, 3);
		AddBotToWave(1, 405, 3);
		AddBotToWave(1, 410, 3);
		AddBotToWave(1, 415, 3);
		AddBotToWave(1, 420, 3);
		AddBotToWave(1, 430, 3);
		AddBotToWave(2, 440, 3);
		AddBotToWave(1, 450, 3);
		AddBotToWave(2, 455, 3);
		AddBotToWave(1, 460, 3);
		AddBotToWave(1, 480, 3);
		AddBotToWave(2, 490, 3);
		AddBotToWave(1, 500, 3);
		AddBotToWave(1, 505, 3);
		AddBotToWave(1, 510, 3);
		AddBotToWave(1, 515, 3);
		AddBotToWave(2, 520, 3);
		AddBotToWave(1, 530, 3);
		AddBotToWave(2, 540, 3);
		AddBotToWave(1, 545, 3);
		AddBotToWave(1, 560, 3);
		AddBotToWave(1, 590, 3);
		AddBotToWave(1, 600, 3);
		AddBotToWave(1, 605, 3);
		AddBotToWave(2, 608, 3);
		AddBotToWave(1, 610, 3);
		AddBotToWave(1, 615, 3);
		AddBotToWave(1, 620, 3);
		AddBotToWave(1, 630, 3);
		AddBotToWave(2, 635, 3);
		AddBotToWave(1, 640, 3);
		AddBotToWave(1, 680, 3);
		AddBotToWave(1, 700, 3);
		AddBotToWave(2, 720, 3);
		AddBotToWave(1, 730, 3);
		AddBotToWave(1, 740, 3);
		AddBotToWave(1, 750, 3);
		AddBotToWave(1, 760, 3);
		AddBotToWave(1, 777, 3);
		AddBotToWave(2, 790, 3);
		AddBotToWave(1, 800, 3);
		AddBotToWave(1, 810, 3);
		AddBotToWave(1, 820, 3);
		AddBotToWave(1, 830, 3);
		AddBotToWave(1, 840, 3);
		AddBotToWave(2, 850, 3);
		AddBotToWave(1, 860, 3);
		AddBotToWave(1, 865, 3);
		AddBotToWave(1, 870, 3);
		AddBotToWave(1, 875, 3);
		AddBotToWave(1, 880, 3);
		AddBotToWave(1, 890, 3);
		AddBotToWave(1, 900, 3);
		AddBotToWave(1, 905, 3);
		AddBotToWave(1, 910, 3);
		AddBotToWave(1, 920, 3);
		AddBotToWave(1, 950, 3);
		AddBotToWave(1, 980, 3);
		AddBotToWave(2, 990, 3);
		AddBotToWave(1, 1000, 3);
	}
}
