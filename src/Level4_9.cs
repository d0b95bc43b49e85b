/// <summary>
/// Gives one level its fixed setup through four overrides of Level. Three power values and six
/// colors with numbers go to LevelController, while freeze data, a level time and a timed list of
/// bots go through inherited helpers. Nothing in this file calls the overrides, so when and in what
/// order they run is up to the base class.
/// </summary>
public class Level4_9 : Level
{

    /// <summary>
    /// Adds nothing to base construction; every setting comes from the overrides below.
    /// </summary>
    public Level4_9()
        : base()
    {

    }

    protected override void InitPowers()
    {
        // Two calls pass the same 700, and a third passes 1000, in that order.
        this.LevelController.AddPower(700);
        this.LevelController.AddPower(700);
        this.LevelController.AddPower(1000);
    }


    protected override void InitColors()
    {
        // The six numbers add up to 310, with Green's 90 the largest and Purple's 30 the smallest.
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
        // There are 43 AddBotToWave calls below. Each passes a larger second argument than the one
        // before it, running from 10.0f up to 1000.0f. Fourteen calls pass 2 as the first argument
        // and 29 pass 1.
        SetLevelTime(400);

        AddBotToWave(1, 10.0f, 1);

        AddBotToWave(2, 30.0f, 2);

        AddBotToWave(2, 50.0f, 2);

        AddBotToWave(1, 60.0f, 3);

        AddBotToWave(2, 82.0f, 1);

        AddBotToWave(1, 90.0f, 1);

        AddBotToWave(1, 150.0f, 2);

        AddBotToWave(2, 160.0f, 2);

        AddBotToWave(1, 180.0f, 3);

        AddBotToWave(1, 200.0f, 3);

        AddBotToWave(2, 220.0f, 2);

        AddBotToWave(1, 250.0f, 1);

        AddBotToWave(2, 280.0f, 3);


        AddBotToWave(1, 300.0f, 1);

        AddBotToWave(1, 320.0f, 1);

        AddBotToWave(2, 340.0f, 1);

        AddBotToWave(1, 360.0f, 2);

        AddBotToWave(2, 380.0f, 2);


        AddBotToWave(1, 400.0f, 3);

        AddBotToWave(1, 420.0f, 3);

        AddBotToWave(1, 440.0f, 2);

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

        // This is the last entry, and its 1000.0f is the largest second argument in the list.
        AddBotToWave(1, 1000.0f, 1);
    }
}
