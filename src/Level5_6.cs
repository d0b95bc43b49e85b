/// <summary>
/// Sets one level's fixed configuration through four overrides of Level. Three power values and six
/// numbered colors go to LevelController, while freeze data, a level time and a timed bot list go
/// through inherited helpers. The overrides are not called here, so their timing and order depend
/// on the base class. Apart from the power values, everything matches the other Level5 classes
/// shown.
/// </summary>
public class Level5_6 : Level
{

    /// <summary>
    /// Adds nothing to base construction; setup is done in the overrides.
    /// </summary>
    public Level5_6()
        : base()
    {

    }

    protected override void InitPowers()
    {
        // Passes 1000 three times, so all three power values are equal.
        this.LevelController.AddPower(1000);
        this.LevelController.AddPower(1000);
        this.LevelController.AddPower(1000);
    }


    protected override void InitColors()
    {
        // The six numbers total 310, ranging from Purple's 30 to Green's 90.
        this.LevelController.AddColorToLevel(QuadColors.White, 40);
        this.LevelController.AddColorToLevel(QuadColors.Green, 90);
        this.LevelController.AddColorToLevel(QuadColors.Blue, 50);
        this.LevelController.AddColorToLevel(QuadColors.Red, 50);
        this.LevelController.AddColorToLevel(QuadColors.Yellow, 50);
        this.LevelController.AddColorToLevel(QuadColors.Purple, 30);
    }

    protected override void InitBlockFreezeWeigths()
    {
        SetFreezeData(900, 10, true);
    }

    public override void InitWaves()
    {
        // Each of the 60 AddBotToWave calls below passes a second argument no smaller than the
        // previous one, from 10.0f to 1200.0f. Sixteen pass 2 as the first argument and 44 pass 1,
        // and each third argument is 1, 2 or 3.
        SetLevelTime(300);

        AddBotToWave(1, 10.0f, 1);
        AddBotToWave(1, 20.0f, 1);
        AddBotToWave(2, 30.0f, 2);
        AddBotToWave(1, 40.0f, 1);
        AddBotToWave(2, 50.0f, 2);
        AddBotToWave(1, 60.0f, 3);
        AddBotToWave(1, 80.0f, 1);
        // Comes just 2.0f after the 80.0f above, the closest distinct pair in the list.
        AddBotToWave(2, 82.0f, 1);
        AddBotToWave(1, 90.0f, 2);
        AddBotToWave(1, 100.0f, 3);
        AddBotToWave(1, 120.0f, 1);
        AddBotToWave(2, 130.0f, 2);
        AddBotToWave(1, 150.0f, 2);
        AddBotToWave(2, 160.0f, 2);
        // Repeats 160.0f from the line above, with the first argument 1 instead of 2.
        AddBotToWave(1, 160.0f, 2);
        AddBotToWave(1, 180.0f, 3);
        AddBotToWave(1, 200.0f, 3);
        AddBotToWave(1, 210.0f, 2);
        AddBotToWave(2, 220.0f, 2);
        AddBotToWave(1, 230.0f, 1);
        AddBotToWave(1, 250.0f, 1);
        AddBotToWave(1, 270.0f, 2);
        AddBotToWave(2, 280.0f, 3);
        AddBotToWave(1, 290.0f, 2);
        AddBotToWave(1, 300.0f, 1);
        AddBotToWave(1, 320.0f, 1);
        AddBotToWave(1, 340.0f, 3);
        AddBotToWave(1, 360.0f, 2);
        AddBotToWave(2, 380.0f, 2);
        AddBotToWave(1, 400.0f, 1);
        AddBotToWave(1, 420.0f, 2);
        AddBotToWave(2, 455.0f, 1);
        AddBotToWave(1, 500.0f, 2);
        AddBotToWave(1, 530.0f, 1);
        AddBotToWave(2, 540.0f, 3);
        AddBotToWave(1, 560.0f, 3);
        AddBotToWave(1, 590.0f, 2);
        AddBotToWave(1, 600.0f, 1);
        AddBotToWave(1, 640.0f, 1);
        AddBotToWave(1, 680.0f, 3);
        AddBotToWave(1, 700.0f, 2);
        AddBotToWave(2, 720.0f, 3);
        AddBotToWave(1, 760.0f, 2);
        AddBotToWave(2, 790.0f, 2);
        AddBotToWave(1, 800.0f, 2);
        AddBotToWave(1, 840.0f, 1);
        AddBotToWave(2, 850.0f, 3);
        AddBotToWave(1, 880.0f, 1);
        AddBotToWave(1, 920.0f, 3);
        AddBotToWave(1, 950.0f, 2);
        AddBotToWave(1, 980.0f, 2);
        AddBotToWave(2, 990.0f, 1);
        AddBotToWave(1, 1000.0f, 1);
        AddBotToWave(1, 1050.0f, 1);
        AddBotToWave(2, 1080.0f, 1);
        AddBotToWave(1, 1100.0f, 3);
        AddBotToWave(1, 1140.0f, 2);
        AddBotToWave(2, 1170.0f, 2);
        AddBotToWave(1, 1180.0f, 3);
        // The final call, carrying the largest second argument, 1200.0f.
        AddBotToWave(1, 1200.0f, 2);
    }
}
