/*
 * Runs the game end to end through Play, which restarts the host with a new data folder and feeds
 * it typed commands (tap, swipe, wait, back, pause, resume, show), then checks the printed screen
 * text, level fields read by reflection and player data loaded back from disk. Each test starts
 * with Play.Start, which clears the static QuadLife state, so tests run one at a time under the
 * assembly's CollectionBehavior. Before a swipe whose outcome matters, Arrange recolours the board
 * into a fixed pattern so the move does not depend on the random deal. BoardMoves reads the board
 * to tell whether a run is already there.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, run from the host's start on typed commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Screen pixels, in the coordinates the printed screen uses: CenteredPanelLeft leaves a level
    /// from its menu or win panel, with the data then found saved on disk, and CenteredPanelRight
    /// resumes play or opens the next level.
    /// </summary>
    private const string HudMenu = "tap 710 75";
    private const string CenteredPanelRight = "tap 568 1018";
    private const string CenteredPanelLeft = "tap 198 1018";
    private const string SkillsButton = "tap 627 75";
    private const string OptionsButton = "tap 384 1180";

    /// <summary>
    /// Level 1 is marked done while still on the menu, and ToLevel opens the newest level, so this
    /// lands on level 2, shown as "Level 1-2", rather than on the first level with its tutorial.
    /// </summary>
    private static void StartSecondLevel()
    {
        Play.Start();
        QuadLife.PlayerData.LevelCompleted();
        Play.ToLevel();
    }

    /// <summary>
    /// The start tap puts the loading texture up at once, and 0.2 s of game time later it has gone.
    /// </summary>
    [Fact]
    public void StartOpensTheMenuAndTheLoadingScreenGoesOnceLoaded()
    {
        Play.Start();
        var menu = Play.Show();
        Assert.StartsWith("scene Menu", menu);
        Assert.Contains("MainMenuPanel.ButtonsTexture src 300 0 300 90", menu);
        Assert.Contains("MainMenuPanel.ButtonsTexture2 src 300 0 100 100", menu);
        Assert.Contains("MainMenuPanel.SignTexture", menu);
        Assert.DoesNotContain("LoadingScreen", menu);

        Play.Run(Play.StartButton);
        Assert.Contains("gui texture LoadingScreen", Play.Show());
        Play.Run("wait 0.2");
        Assert.DoesNotContain("LoadingScreen", Play.Show());
    }

    /// <summary>
    /// After two completions level 3 is the newest. The counts fit nine map markers: two with one
    /// texture cell, one with another and six with a third.
    /// </summary>
    [Fact]
    public void MapMarksLevelsAndStartsOnlyTheNewest()
    {
        Play.Start();
        QuadLife.PlayerData.LevelCompleted();
        QuadLife.PlayerData.LevelCompleted();
        var map = Play.Run(Play.StartButton, "wait 0.2", "show");
        Assert.StartsWith("scene Map", map);
        Assert.Equal(2, Arrange.Count(map, "MapPanel.MapTexture src 0 0 100 100"));
        Assert.Equal(1, Arrange.Count(map, "MapPanel.MapTexture src 100 0 100 100"));
        Assert.Equal(6, Arrange.Count(map, "MapPanel.MapTexture src 200 0 100 100"));
        Assert.Contains("MapControlPanel.ButtonsTexture src 1008 0 215 80", map);
        Assert.Contains("MapControlPanel.ButtonsTexture2 src 200 0 100 100", map);

        // A tap on the first, already completed level followed by 578 932 still leaves the scene
        // on Map. The next tap, at 485 1052, opens Level with level 3 current.
        Assert.StartsWith("scene Map", Play.Run(Play.FirstLevelOnMap, "wait 0.2", "tap 578 932", "wait 0.2", "show"));
        Assert.StartsWith("scene Level", Play.Run("tap 485 1052", "wait 0.2", "show"));
        Assert.Equal(3, QuadLife.PlayerData.CurrentLevel.Number);
    }

    /// <summary>
    /// A fresh level holds 49 cubes (7 by 7) with no run of three already on the board.
    /// </summary>
    [Fact]
    public void LevelOpensWithAFullBoardAndItsHudAndTheFirstTapStartsPlay()
    {
        StartSecondLevel();
        var level = Play.Show();
        Assert.Equal(49, Arrange.Count(level, "object Cube(Clone) cubeTex_"));
        Assert.False(BoardMoves.HasRun());
        Assert.Contains("gui label \"Level 1-2\"", level);
        // 500 is the level's time counter: two seconds after the start tap it reads 498.
        Assert.Contains("gui label \"500\"", level);
        Assert.Contains("LevelPanel.ObjectsTexture src 15 135 720 60", level);
        Assert.Equal(1, Arrange.Count(level, "LevelPanel.ObjectsTexture src 76 0 76 76"));

        // The level opens paused, and the first tap, made at StartButton's pixel, unpauses it.
        Assert.True(Play.Level.IsPaused);
        Play.Run(Play.StartButton, "wait 2");
        Assert.False(Play.Level.IsPaused);
        Assert.Contains("gui label \"498\"", Play.Show());
    }

    [Fact]
    public void SwipeCollectsARunAndOtherSwipesGoBack()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        Play.Run(Arrange.RunInBottomRow(QuadColors.Yellow), "wait 2");
        // The collected run is refilled, so after 2 s all 49 cells hold a cube again.
        Assert.Equal(49, Play.Board.Cast<BlockWorld>().Count(b => b != null));
        Assert.True(QuadLife.PlayerData.LastPieceCollectedBlocks >= 3);

        // In the pattern (x + 2y) % 3, cell (3,3) holds 0 and (4,3) holds 1. After the swap, the
        // lines through both cells reach only two of a kind, for example (3,2) and (3,3) both 1.
        // So the swipe is undone, and the same cube object is back at (3,3) with nothing
        // collected.
        Arrange.Board();
        var before = Play.Board[3, 3];
        var collected = QuadLife.PlayerData.LastPieceCollectedBlocks;
        Play.Run("swipe " + Play.Cell(3, 3) + " right", "wait 1");
        Assert.Same(before, Play.Board[3, 3]);
        Assert.Equal(collected, QuadLife.PlayerData.LastPieceCollectedBlocks);
    }

    [Fact]
    public void BotsComeOnTheirLanesAndDoTheirHarmAtTheCastle()
    {
        StartSecondLevel();
        // Ten seconds in, exactly one bot exists, on one of three lanes, with x between 5.9 and 6.
        Play.Run(Play.StartButton, "wait 10.1");
        var bot = EngineHost.SceneObjects.Select(g => g.GetComponent<BotWorld>()).Single(b => b != null);
        Assert.Contains(bot.Position.y, new[] { 16.75f, 14.75f, 12.75f });
        Assert.InRange(bot.PositionX, 5.9f, 6f);
        Assert.Contains("object BotPrefab", Play.Show());

        // With the power raised by 30, after 45 s the bot is dead and the fight sound has played,
        // and the power read back is above 30.
        Play.Level.IncreasePower(30);
        var time = Play.Private<Level>(Play.Level, "_level").TotalTime;
        Play.Run("wait 45");
        Assert.False(bot.Alive);
        var power = Play.Private<float>(Play.Level, "_currentPower");
        Assert.True(power > 30, "the power target is pushed back up");
        Assert.Contains("sound AudioBotFight", Play.Show());
    }

    [Fact]
    public void CubesWithNoBotBringThePowerDownUntilAGoldCubeIsCollectedAndTheLevelWon()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        // A red run collected with no bot on the field leaves the power between 0 and 57. Adding
        // that value once more makes a gold cube appear within half a second.
        var power = Play.Private<float>(Play.Level, "_currentPower");
        Assert.InRange(power, 0f, 57f);

        Play.Level.IncreasePower(power);
        Play.Run("wait 0.5");
        var gold = Play.Board.Cast<BlockWorld>().Single(b => b != null && b.IsGolden);
        Assert.Contains("cubeTex_GOLD", Play.Show());
        // Each pass recolours the board and puts purple under the gold and in the two cells above
        // the neighbouring bottom cell, choosing column 1 when the gold is in column 0. It then
        // swipes that neighbour sideways, so the purple from under the gold completes a column of
        // three. The loop repeats until the gold cube sits in the bottom row.
        while (gold.Y > 0)
        {
            Arrange.Board();
            var x = gold.X;
            Play.Board[x, 0].SetColor(QuadColors.Purple);
            Play.Board[x == 0 ? 1 : x - 1, 1].SetColor(QuadColors.Purple);
            Play.Board[x == 0 ? 1 : x - 1, 2].SetColor(QuadColors.Purple);
            Play.Run("swipe " + Play.Cell(x == 0 ? 1 : x - 1, 0) + (x == 0 ? " left" : " right"), "wait 2");
        }
        // A second after the gold reaches the bottom row, it counts as collected and the win panel
        // is shown.
        Play.Run("wait 1");
        Assert.Equal(1, Play.Level.GoldCollected);
        var screen = Play.Show();
        Assert.Contains("LevelPanel.ObjectsTexture src 0 0 76 76", screen);
        Assert.Contains("LevelWinPanel.Bachground", screen);
    }

    [Fact]
    public void TotemOfACollectsColourAttacksWhenItIsCollectedAgain()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        Play.Run(Arrange.RunInBottomRow(QuadColors.Yellow), "wait 2");
        // After the first yellow run, the yellow totem texture cell is drawn at 0 300.
        Assert.Contains("LevelPanel.TotemsTexture src 160 160 160 160 at 0 300", Play.Show());
        var time = Play.Private<Level>(Play.Level, "_level").TotalTime;
        // A second yellow run sets the totem off: within the following second its fight sound
        // plays, and the level's TotalTime ends 3.5 to 5 above its earlier value.
        Play.Run(Arrange.RunInBottomRow(QuadColors.Yellow), "wait 1");
        Assert.Contains("sound AudioTotemFight", Play.Show());
        Assert.InRange(Play.Private<Level>(Play.Level, "_level").TotalTime, time + 3.5f, time + 5f);
    }

    [Fact]
    public void StarAppearsAfterNCollectedCubesAndCollectingItIsSaved()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        // 97 counted blocks plus the red run's three or more take the collected count to at least
        // 100, and one cube then carries a star.
        for (var i = 0; i < 97; i++) { QuadLife.PlayerData.BlockCollected(); }
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 2");
        var star = Play.Board.Cast<BlockWorld>().Single(b => b.HaveStar);
        Assert.Contains("object Star Star at " + Play.Cell(star.X, star.Y), Play.Show());

        // side and up keep every named cell on the board. For example, with the star at (0,5),
        // side is 1 and up is -1, so the red cells are (1,5), (0,4) and (0,3).
        int side = star.X > 0 ? -1 : 1, up = star.Y < 5 ? 1 : -1;
        // A second move at the top left, as the red run may take the one at the top right.
        Arrange.Board(0, 6, QuadColors.Purple, 1, 6, QuadColors.Purple, 2, 5, QuadColors.Purple,
            star.X, star.Y, QuadColors.Yellow, star.X + side, star.Y, QuadColors.Red,
            star.X, star.Y + up, QuadColors.Red, star.X, star.Y + 2 * up, QuadColors.Red);
        // The star's yellow cube is swapped aside and red takes its old cell, making a red column
        // of three there. The star's own cube is not in that run, so the star is still drawn on
        // it.
        Play.Run("swipe " + Play.Cell(star.X, star.Y) + (side < 0 ? " left" : " right"), "wait 2");
        Assert.Contains("object Star Star at " + Play.Cell(star.X, star.Y), Play.Show());

        // left puts star.X inside the three cells: with X = 0 or 1 it covers columns 0 to 2, and
        // with X = 5 it covers 3 to 5.
        var left = star.X < 2 ? 0 : star.X - 2;
        Arrange.Board(left, star.Y, QuadColors.Red, left + 1, star.Y, QuadColors.Red, left + 2, star.Y, QuadColors.Red);
        Play.Level.CollectBlocks(false);
        Assert.Equal(1, QuadLife.PlayerData.TotalStars);
        // Leaving through the menu's left button saves the data, so a new PlayerData loading from
        // disk reads the star back.
        Play.Run(HudMenu, "wait 0.5", CenteredPanelLeft, "wait 0.3");
        var saved = new PlayerData();
        saved.LoadData();
        Assert.Equal(1, saved.TotalStars);
    }

    [Fact]
    public void TimeRunningOutShowsTheLosePanel()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        // Half a second into the 500-second counter, taking 498 leaves about 1.5 s, so the
        // 2-second wait runs it out.
        Play.Level.IncreaseTime(-498);
        var screen = Play.Run("wait 2", "show");
        Assert.True(Play.Level.IsLevelEnded);
        Assert.Contains("LevelLosePanel.Bachground", screen);
        Assert.Contains("LevelLosePanel.ButtonsTexture src 100 0 100 100", screen);
        Assert.Contains("sound AudioLevelLose", screen);
        // The middle button of the lose panel starts the level again.
        Assert.StartsWith("scene Level", Play.Run("tap 384 1018", "wait 0.3", "show"));
    }

    [Fact]
    public void WonLevelPaysTheTurnedCardAndNextOpensTheFollowingLevel()
    {
        StartSecondLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        Play.Level.LevelAccomplished();
        var screen = Play.Run("wait 1", "show");
        // The win panel deals 16 face-down cards, and no button of the source strip at x 400 is
        // drawn before a card is turned.
        Assert.Equal(16, Arrange.Count(screen, "LevelWinPanel.CasinoTexture src 333 90 100 100"));
        Assert.DoesNotContain("LevelWinPanel.ButtonsTexture src 400 0", screen);

        // Turning a card pays 0, 5 or 15 stars, and the total is already on disk.
        Play.Run("tap 199 469", "wait 0.5");
        var prize = QuadLife.PlayerData.TotalStars;
        Assert.Contains(prize, new[] { 0, 5, 15 });
        var saved = new PlayerData();
        saved.LoadData();
        Assert.Equal(prize, saved.TotalStars);

        Play.Run(CenteredPanelRight, "wait 0.3");
        Assert.Contains("gui label \"Level 1-3\"", Play.Show());
    }

    [Fact]
    public void MenuButtonBackKeyAndBackgroundPausePlay()
    {
        StartSecondLevel();
        // The HUD menu button pauses play and draws the game panel, and its right button resumes.
        Play.Run(Play.StartButton, "wait 0.5", HudMenu, "wait 0.6");
        Assert.True(Play.Level.IsPaused);
        Assert.Contains("GamePanel.Bachground src 0 0 680 920 at 44 180", Play.Show());
        Play.Run(CenteredPanelRight, "wait 0.5");
        Assert.False(Play.Level.IsPaused);

        // The back key toggles the pause each time.
        Play.Run("back");
        Assert.True(Play.Level.IsPaused);
        Play.Run("back");
        Assert.False(Play.Level.IsPaused);

        // Going to the background and coming back leaves the level paused behind the game panel.
        Play.Run("pause", "resume", "wait 0.6");
        Assert.True(Play.Level.IsPaused);
        Assert.Contains("GamePanel.Bachground", Play.Show());
    }

    [Fact]
    public void TutorialOnTheFirstLevelExplainsAndItsCloseResumesPlay()
    {
        Play.Start();
        Play.ToLevel();
        Play.Run(Play.StartButton, "wait 0.5");
        // The first level's tutorial shows its first page during play and holds the pause until
        // the close tap at 686 836.
        Assert.Contains("tutRecources src 600 0 600 440", Play.Show());
        Assert.True(Play.Level.IsPaused);
        Play.Run("tap 686 836", "wait 0.5");
        Assert.False(Play.Level.IsPaused);
        Assert.DoesNotContain("tutRecources", Play.Show());

        // The first collected run brings up the next page, at y 440 in the same texture, and
        // pauses again.
        Play.Run(Arrange.RunInBottomRow(QuadColors.Red), "wait 1");
        Assert.Contains("tutRecources src 600 440 600 440", Play.Show());
        Assert.True(Play.Level.IsPaused);
    }

    [Fact]
    public void SkillLevelBoughtWithStarsIsSavedAndShowsInPlay()
    {
        Play.Start();
        QuadLife.PlayerData.LevelCompleted();
        QuadLife.PlayerData.CollectedStars(25);
        // With 25 stars the skill panel shows the total, and nine buttons use the same texture
        // cell.
        var panel = Play.Run(Play.StartButton, "wait 0.2", SkillsButton, "wait 0.5", "show");
        Assert.Contains("gui label \"25\"", panel);
        Assert.Equal(9, Arrange.Count(panel, "SkillPanel.ButtonsTexture src 0 341 170 100"));

        // Buying a level of the skill at 648 190 costs 10 stars (25 down to 15), plays the
        // level-up sound and is saved as level 1 of LevelTotalTime.
        Play.Run("tap 648 190", "wait 0.1", "tap 384 1180", "wait 0.3");
        Assert.Equal(15, QuadLife.PlayerData.TotalStars);
        Assert.Contains("sound AudioLevelUp", Play.Show());
        var saved = new PlayerData();
        saved.LoadData();
        Assert.Equal(1, saved.SkillPlayerData.LevelTotalTime.CurrentLevelNumber);

        // The level's time counter starts at 650 rather than 500, so the bought level adds 150
        // seconds.
        Play.Run("tap 326 1128", "wait 0.3");
        Assert.Contains("gui label \"650\"", Play.Show());
    }

    [Fact]
    public void BuyStarsAnswersUnpaidAndAddsNoStars()
    {
        Play.Start();
        // The buy-stars button at 625 75 leaves the total at 0, both in the data and on the panel.
        Play.Run(Play.StartButton, "wait 0.2", SkillsButton, "wait 0.5", "tap 625 75", "wait 0.2");
        Assert.Equal(0, QuadLife.PlayerData.TotalStars);
        Assert.Contains("gui label \"0\"", Play.Show());
    }

    [Fact]
    public void OptionsSwitchLanguageAndSoundAndResetProgressAfterAsking()
    {
        Play.Start();
        QuadLife.PlayerData.LevelCompleted();
        QuadLife.PlayerData.CollectedStars(40);
        QuadLife.PlayerData.SaveFullData();
        Play.Run(OptionsButton, "wait 0.5");
        Assert.Contains("OptionsPanel.Bachground src 0 0 768 1280 at 0 0", Play.Show());

        // Three taps on the options panel: the two at x 200 switch language and sound, and 280 787
        // asks about the reset. Level 2 is still the newest, so nothing has been reset yet.
        Play.Run("tap 200 502", "tap 200 332", "tap 280 787", "wait 0.5");
        Assert.Equal(2, QuadLife.PlayerData.MaxLevel.Number);
        // The confirming tap resets the newest level to 1 and the stars to 0, and the options
        // panel is no longer drawn.
        Play.Run("tap 279 750", "wait 0.5", OptionsButton, "wait 0.5");
        Assert.Equal(1, QuadLife.PlayerData.MaxLevel.Number);
        Assert.Equal(0, QuadLife.PlayerData.TotalStars);
        Assert.DoesNotContain("OptionsPanel.Bachground", Play.Show());

        // After a restart on the same data folder, the menu's buttons come from another texture
        // row (0 90 instead of 300 0) and the start sound prints with 0, so both switches were
        // kept. The reset stars stay at 0.
        Play.Start(keepData: true);
        var menu = Play.Run(Play.StartButton, "show");
        Assert.Contains("MainMenuPanel.ButtonsTexture src 0 90 300 90", menu);
        Assert.Contains("sound AudioStart 0", menu);
        Assert.Equal(0, QuadLife.PlayerData.TotalStars);
    }

    [Fact]
    public void BackKeyClosesWhatIsOnTopOrLeavesTheScreen()
    {
        // Back closes the options panel without asking the host to quit.
        Play.Start();
        Play.Run(OptionsButton, "wait 0.5", "back", "wait 0.5");
        Assert.DoesNotContain("OptionsPanel.Bachground", Play.Show());
        Assert.False(EngineHost.QuitRequested);

        // On the map, back first closes the skill panel and then returns to the menu.
        Play.Run(Play.StartButton, "wait 0.2", SkillsButton, "wait 0.5", "back", "wait 0.5");
        Assert.StartsWith("scene Map", Play.Show());
        Assert.DoesNotContain("SkillPanel.Bachground", Play.Show());
        Play.Run("back", "wait 0.2");
        Assert.StartsWith("scene Menu", Play.Show());

        // With no level completed, this opens level 1, where back brings up the tutorial page and
        // a second back closes it and resumes play.
        Play.ToLevel();
        Play.Run("back", "wait 0.5");
        Assert.Contains("tutRecources src 600 0", Play.Show());
        Play.Run("back", "wait 0.5");
        Assert.False(Play.Level.IsPaused);
        // Taking 600 seconds ends the level, and back then leaves for the map.
        Play.Level.IncreaseTime(-600);
        Play.Run("wait 0.5", "back", "wait 0.2");
        Assert.StartsWith("scene Map", Play.Show());

        // Back goes from the map to the menu, and back on the menu asks the host to quit.
        Play.Run("back", "wait 0.2", "back");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void ProgressIsRestoredAtTheNextStart()
    {
        Play.Start();
        Play.ToLevel();
        Play.Run(Play.StartButton, "wait 0.2");
        Play.Level.LevelAccomplished();
        // The stars paid by the card and the red skill set to level 2 are saved when the level is
        // left by the win panel's left button.
        QuadLife.PlayerData.SkillPlayerData.ColorRed.SetLevel(2);
        Play.Run("wait 1", "tap 199 469", "wait 0.5", CenteredPanelLeft, "wait 0.3");
        var stars = QuadLife.PlayerData.TotalStars;

        // A restart on the kept folder restores the newest level, the star total and the skill
        // level.
        Play.Start(keepData: true);
        Assert.Equal(2, QuadLife.PlayerData.MaxLevel.Number);
        Assert.Contains(stars, new[] { 5, 15 });
        Assert.Equal(stars, QuadLife.PlayerData.TotalStars);
        Assert.Equal(2, QuadLife.PlayerData.SkillPlayerData.ColorRed.CurrentLevelNumber);
    }

    [Fact]
    public void LastLevelCompletedShowsTheEndingOnTheMap()
    {
        Play.Start();
        // 62 completions make level 63 the newest, shown as "Level 7-9", which fits nine levels to
        // a world (63 = 6 × 9 + 9).
        for (var i = 0; i < 62; i++) { QuadLife.PlayerData.LevelCompleted(); }
        Play.ToLevel();
        Assert.Contains("gui label \"Level 7-9\"", Play.Show());
        Play.Run(Play.StartButton, "wait 0.2");
        Play.Level.LevelAccomplished();
        // Winning the last level draws the ending in place of the map markers.
        Play.Run("wait 1", "tap 199 469", "wait 0.5", CenteredPanelLeft, "wait 1");
        var map = Play.Show();
        Assert.Contains("StoryWinPanel.EndObjects", map);
        Assert.DoesNotContain("MapPanel.MapTexture", map);
        // The ending's text position y is lower after 2 s, so the text moves across the screen
        // while it is shown.
        var start = Play.Private<float>(EngineHost.SceneObjects.Select(g => g.GetComponent<StoryWinPanel>()).First(p => p != null), "_textPosY");
        Play.Run("wait 2");
        Assert.True(Play.Private<float>(EngineHost.SceneObjects.Select(g => g.GetComponent<StoryWinPanel>()).First(p => p != null), "_textPosY") < start);

        // A tap near the bottom of the ending returns to the menu.
        Play.Run("tap 384 1200", "wait 0.2");
        Assert.StartsWith("scene Menu", Play.Show());
    }
}
