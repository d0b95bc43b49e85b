/*
 * Tests the game's rules through a harness. Player progress (star income, level advancement, skill
 * purchases) is checked on PlayerData objects. Board behaviour in a running level is checked
 * through the level controller: frozen cubes, shuffling, the hint arrow, weighted picks, totems,
 * bots, level time and the win panel's card prizes. Most tests begin with Play.Start and share the
 * global QuadLife.PlayerData and EngineHost.SceneObjects. Many read or overwrite the controller's
 * private fields by name through Play.Private and Play.SetPrivate, so renaming those fields breaks
 * the tests. Input is scripted through Play.Run with commands such as "wait" and "swipe", and
 * Play.Show output is searched for sound and object entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: progress, skills, the board, the totems, the bots, the level's
/// time and the card prize.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Completing one level before Play.ToLevel makes the opened level 1-2 rather than 1-1, as the
    /// progress test below shows. Pressing start and waiting half a second leaves the board live.
    /// </summary>
    private static void StartPlay()
    {
        Play.Start();
        QuadLife.PlayerData.LevelCompleted();
        Play.ToLevel();
        Play.Run(Play.StartButton, "wait 0.5");
    }

    [Fact]
    public void AStarComesEveryHundredCubesOrSoonerWithTheStarIncomeSkill()
    {
        // The skill is raised before any cube is collected, yet the first star still takes 100
        // cubes and only the second takes 60. The skill's interval therefore applies from the star
        // after it is set.
        var data = new PlayerData();
        data.SkillPlayerData.LevelStarIncome.SetLevel(3);
        // Counting the false results over 99 calls proves that none of the first 99 cubes awards a
        // star.
        Assert.Equal(99, Enumerable.Range(0, 99).Count(i => !data.BlockCollected()));
        Assert.True(data.BlockCollected());
        Assert.Equal(1, data.ForeverCollectedBlockPieces);

        Assert.Equal(59, Enumerable.Range(0, 59).Count(i => !data.BlockCollected()));
        Assert.True(data.BlockCollected());
    }

    [Fact]
    public void CompletedLevelsMoveToTheNextLevelTheNextAreaAndTheEnd()
    {
        // Nine completions from 1-1 reach 2-1, so area 1 holds nine levels, and MaxLevel and
        // CurrentLevel move together. SetCurrentLevel accepts 1-5, which is below the maximum, but
        // 2-5 is above it and lands on 2-1. After 63 completions in all, the game is completed and
        // the current level stays at 7-9, which Level.GetLevel can still build.
        var data = new PlayerData();
        data.LevelCompleted();
        Assert.True(data.CurrentLevel.Equals(new QuadLevel(1, 2)));
        for (var i = 0; i < 8; i++) { data.LevelCompleted(); }
        Assert.True(data.MaxLevel.Equals(new QuadLevel(2, 1)));
        Assert.True(data.CurrentLevel.Equals(new QuadLevel(2, 1)));
        Assert.False(data.IsGameCompleted);
        data.SetCurrentLevel(1, 5);
        Assert.True(data.CurrentLevel.Equals(new QuadLevel(1, 5)));
        data.SetCurrentLevel(2, 5);
        Assert.True(data.CurrentLevel.Equals(new QuadLevel(2, 1)));

        for (var i = 0; i < 54; i++) { data.LevelCompleted(); }
        Assert.True(data.IsGameCompleted);
        Assert.True(data.CurrentLevel.Equals(new QuadLevel(7, 9)));
        Assert.NotNull(Level.GetLevel(data.CurrentLevel.Area, data.CurrentLevel.Number));
    }

    [Fact]
    public void SkillLevelUpCostsItsStarsNeedsEnoughAndStopsAtTheLast()
    {
        // Stars go 9, then 1009, then 999 after the first level-up, so the costs run 10, 30, 60,
        // 100, 250. The loop calls LevelUp five times but only four are charged, because at level
        // 5 there is no next level. That leaves 999 - 440 = 559.
        Play.Start();
        var skill = QuadLife.PlayerData.SkillPlayerData.ColorBlue;
        QuadLife.PlayerData.CollectedStars(9);
        Assert.Equal(10, skill.NextCost);
        Assert.False(skill.EnoughStars());

        QuadLife.PlayerData.CollectedStars(1000);
        skill.LevelUp();
        Assert.Equal(999, QuadLife.PlayerData.TotalStars);
        Assert.Equal(30, skill.NextCost);
        for (var i = 0; i < 5; i++) { skill.LevelUp(); }
        Assert.Equal(5, skill.CurrentLevelNumber);
        Assert.False(skill.HaveNextLevel);
        Assert.False(skill.EnoughStars());
        Assert.Equal(999 - 30 - 60 - 100 - 250, QuadLife.PlayerData.TotalStars);
    }

    [Fact]
    public void FrozenCubeInARunIsOnlyUnfrozen()
    {
        // The middle cube of a three-cube red run is frozen. After the collection it is still the
        // same red object at the same cell, only unfrozen, so freezing takes the place of removal.
        StartPlay();
        Arrange.Board(0, 0, QuadColors.Red, 1, 0, QuadColors.Red, 2, 0, QuadColors.Red);
        var frozen = Play.Board[1, 0];
        frozen.Freezing();
        Assert.True(Play.Level.CollectBlocks(false));
        Play.Run("wait 1");
        Assert.False(frozen.IsFreezed);
        Assert.Same(frozen, Play.Board[1, 0]);
        Assert.Equal(QuadColors.Red, frozen.Color);
    }

    [Fact]
    public void BoardWithNoMoveIsShuffledAndTheArrowPointsAtAMoveAfterTenSeconds()
    {
        StartPlay();
        Arrange.NoMoves();
        // The snapshot holds the cube objects in board order, so a shuffle shows up as a different
        // list.
        var before = Play.Board.Cast<BlockWorld>().ToList();
        // On the stuck board, the panel's texture entry is expected half a second after the swipe,
        // and the board differs from the snapshot two seconds later.
        Play.Run("swipe " + Play.Cell(3, 3) + " right", "wait 0.5");
        Assert.Contains("LevelPanel.TextTexture src 500 0 500 60", Play.Show());
        Play.Run("wait 2");
        Assert.NotEqual(before, Play.Board.Cast<BlockWorld>().ToList());

        Arrange.Board();
        // The arrow must be absent at 9 seconds and present at 11.5, with a playable run on the
        // board.
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 9");
        Assert.DoesNotContain("HelpArrowPrefab", Play.Show());
        Play.Run("wait 2.5");
        Assert.Contains("object HelpArrow HelpArrowPrefab", Play.Show());
    }

    [Fact]
    public void ColourAndFreezePicksGiveTheLastEntryItsShare()
    {
        // The sum fields are set to match the dictionaries (3 + 1 = 4, 1 + 1 = 2). Green and true
        // are the last entries. With their true shares, the chance of missing them in 200 draws is
        // (3/4)^200 and 2^-200.
        StartPlay();
        var controller = Play.Level;
        Play.SetPrivate(controller, "_colorWeigth", new Dictionary<QuadColors, int> { { QuadColors.White, 3 }, { QuadColors.Green, 1 } });
        Play.SetPrivate(controller, "_weightSumm", 4);
        Assert.Contains(QuadColors.Green, Enumerable.Range(0, 200).Select(i => controller.GetRandomColorByWeigth()));

        // HaveFreeze is set by reflection on the controller's Level object, because freeze picks
        // depend on it.
        typeof(Level).GetProperty("HaveFreeze").SetValue(Play.Private<Level>(controller, "_level"), true);
        Play.SetPrivate(controller, "_freezeWeigth", new Dictionary<bool, int> { { false, 1 }, { true, 1 } });
        Play.SetPrivate(controller, "_weightFreezeSumm", 2);
        Assert.Contains(true, Enumerable.Range(0, 200).Select(i => controller.GetRandomFreezeWeigth()));
    }

    [Fact]
    public void TotemChainGrowsToItsSkillsMaximumAndAnotherColourReplacesOrBreaksIt()
    {
        // With the red skill at 3, each red run lengthens the chain by one, up to 3. A fourth red
        // run leaves no totem. At red skill 5, a red run after a yellow one makes red the totem
        // colour, and a yellow run then clears it.
        StartPlay();
        QuadLife.PlayerData.SkillPlayerData.ColorRed.SetLevel(3);
        var controller = Play.Level;
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Assert.Equal(QuadColors.Red, Play.Private<QuadColors>(controller, "_totemColor"));
        Assert.Equal(1, Play.Private<int>(controller, "_totemChain"));
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Assert.Equal(3, Play.Private<int>(controller, "_totemChain"));
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Assert.False(Play.Private<bool>(controller, "_haveTotem"));

        Play.Run(Arrange.RunInBottomRow(QuadColors.Yellow), "wait 2");
        QuadLife.PlayerData.SkillPlayerData.ColorRed.SetLevel(5);
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Assert.Equal(QuadColors.Red, Play.Private<QuadColors>(controller, "_totemColor"));
        Play.Run(Arrange.RunInBottomRow(QuadColors.Yellow), "wait 2");
        Assert.False(Play.Private<bool>(controller, "_haveTotem"));
    }

    [Fact]
    public void CollectedCubesFlyAtTheNearestBotOfTheirColourAndKillIt()
    {
        // Exactly one bot is expected in the scene, starting at height 14.75. Power is read before
        // the run, and after it the bot must be dead, the attack sound played and power lower.
        StartPlay();
        Play.Level.AddBot(new LevelWaveBot { Color = QuadColors.Red, PositionNum = 2, Speed = 0.1f, HitPoint = 2, Damage = 1 });
        var bot = EngineHost.SceneObjects.Select(g => g.GetComponent<BotWorld>()).Single(b => b != null);
        Assert.Equal(14.75f, bot.Position.y);
        var power = Play.Private<float>(Play.Level, "_currentPower");
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 3");
        Assert.False(bot.Alive);
        Assert.Contains("sound AudioBlockAttackToBot", Play.Show());
        Assert.True(Play.Private<float>(Play.Level, "_currentPower") < power, "the third cube falls");
    }

    /// <summary>
    /// Speed 100 lets the bot reach the castle within the 0.2 second wait. The result is the first
    /// bot found, or null if none remains.
    /// </summary>
    private static BotWorld BotAtCastle(QuadColors color, int hitPoints)
    {
        Play.Level.AddBot(new LevelWaveBot { Color = color, PositionNum = 1, Speed = 100f, HitPoint = hitPoints, Damage = 2 });
        Play.Run("wait 0.2");
        return EngineHost.SceneObjects.Select(g => g.GetComponent<BotWorld>()).FirstOrDefault(b => b != null);
    }

    [Fact]
    public void BotAtTheCastleDoesItsColoursHarm()
    {
        // Each bot's colour has its own effect. Green must leave power at 34 to one decimal place.
        // White with three hit points leaves exactly three frozen cubes. Yellow takes about 10
        // seconds off the total time. Blue shows ScaryTexture. Red, after a red totem and a star
        // at cell (6, 6), removes the totem and the star without adding the star to the player's
        // total.
        StartPlay();
        var controller = Play.Level;
        controller.IncreasePower(50);
        var level = Play.Private<Level>(controller, "_level");

        BotAtCastle(QuadColors.Green, 2);
        Assert.Equal(10f + 2 * 2 + 2 * 10, Play.Private<float>(controller, "_currentPower"), 1);

        BotAtCastle(QuadColors.White, 3);
        Assert.Equal(3, Play.Board.Cast<BlockWorld>().Count(b => b.IsFreezed));

        var time = level.TotalTime;
        BotAtCastle(QuadColors.Yellow, 2);
        Assert.InRange(level.TotalTime, time - 10.5f, time - 9.5f);

        BotAtCastle(QuadColors.Blue, 1);
        Assert.Contains("ScaryTexture", Play.Show());

        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        Play.Board[6, 6].PlaceStar();
        BotAtCastle(QuadColors.Red, 3);
        Assert.False(Play.Private<bool>(controller, "_haveTotem"));
        Assert.DoesNotContain(Play.Board.Cast<BlockWorld>(), b => b.HaveStar);
        Assert.Equal(0, QuadLife.PlayerData.TotalStars);
    }

    [Fact]
    public void LevelTimeTakesTheSkillAndReleasesBotsAtTheirTimesUntilItRunsOut()
    {
        // The time skill is set before entering the level, so level 1-1 starts with 1500 seconds.
        Play.Start();
        QuadLife.PlayerData.SkillPlayerData.LevelTotalTime.SetLevel(5);
        Play.ToLevel();
        var level = Play.Private<Level>(Play.Level, "_level");
        Assert.IsType<Level1_1>(level);
        Assert.Equal(1500f, level.TotalTime);

        // The first bot is released between 9.9 and 10.1 seconds of level time.
        level.Update(9.9f);
        Assert.Empty(EngineHost.SceneObjects.Where(g => g.GetComponent<BotWorld>() != null));
        level.Update(0.2f);
        Assert.Single(EngineHost.SceneObjects.Where(g => g.GetComponent<BotWorld>() != null));

        // An oversized step stops time at 0 rather than below it and ends the level. The lose
        // sound must still appear once after a further update.
        level.Update(1500f);
        Assert.Equal(0f, level.TotalTime);
        Assert.True(Play.Level.IsLevelEnded);
        level.Update(1f);
        Assert.Equal(1, Arrange.Count(Play.Show(), "sound AudioLevelLose"));
    }

    [Fact]
    public void CardPrizesAreAllWinningOnTheFirstLevelAndMostlyFivesLater()
    {
        // Without a prior completion, the win panel is built for the first level. Its 16 slot
        // prizes, sorted, are eight 5s and eight 15s.
        Play.Start();
        Play.ToLevel();
        var win = EngineHost.SceneObjects.Select(g => g.GetComponent<LevelWinPanel>()).First(p => p != null);
        var first = Play.Private<List<CasinoSlot>>(win, "_slots").Select(s => s.StarsPrize).OrderBy(p => p);
        Assert.Equal(Enumerable.Repeat(5, 8).Concat(Enumerable.Repeat(15, 8)), first);

        // After reinitialising with (3, 4), the 16 sorted slot prizes are three 0s, twelve 5s and
        // one 15.
        win.InitCasinoSlots(3, 4);
        var later = Play.Private<List<CasinoSlot>>(win, "_slots").Select(s => s.StarsPrize).OrderBy(p => p);
        Assert.Equal(Enumerable.Repeat(0, 3).Concat(Enumerable.Repeat(5, 12)).Concat(new[] { 15 }), later);
    }
}
