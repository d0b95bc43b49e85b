/// <summary>
/// The game's numbers, taken from the player's skill levels: bot speed, the power of a falling
/// cube, the damage of a flying cube, and the totems' chains and strengths.
/// </summary>
public class GameLogic
{
    private const float BaseBotSpeed = 0.25f;

    private PlayerData _playerData;

    /// <summary>
    /// The castle's x: bots start at x 6 and walk left, and reach the castle here.
    /// </summary>
    public float BotMinPositionX
    {
        get { return -5f; }
    }

    /// <summary>
    /// The bots' speed on the current level, slowed by the bot-speed skill.
    /// </summary>
    public float BotSpeed { get; private set; }

    /// <summary>
    /// A reset of the progress replaces the skills, so they are read from the player's data each
    /// time.
    /// </summary>
    private SkillPlayerData _skills
    {
        get { return _playerData.SkillPlayerData; }
    }

    public void SetPlayerData(PlayerData playerData)
    {
        _playerData = playerData;
    }

    public void StartNewLevel()
    {
        BotSpeed = BaseBotSpeed * _skills.LevelBotSpeed.CurrentLevel.Value;
    }

    private SkillLevelColor ColorSkill(QuadColors color)
    {
        switch (color)
        {
            case QuadColors.Green:
                return _skills.ColorGreen.CurrentLevel;
            case QuadColors.Blue:
                return _skills.ColorBlue.CurrentLevel;
            case QuadColors.Red:
                return _skills.ColorRed.CurrentLevel;
            case QuadColors.Yellow:
                return _skills.ColorYellow.CurrentLevel;
            case QuadColors.Purple:
                return _skills.ColorPurple.CurrentLevel;
            default:
                return _skills.ColorWhite.CurrentLevel;
        }
    }

    /// <summary>
    /// The power that a cube with no bot of its colour gives; the block-power skill's value falls
    /// as it rises, so the power grows with it.
    /// </summary>
    public float BlockFalling(BlockWorld block)
    {
        return ColorSkill(block.Color).PowerFactor / _skills.LevelBlockPower.CurrentLevel.Value;
    }

    /// <summary>
    /// The damage is reserved on the bot when the cube sets off.
    /// </summary>
    public void BotSetAsTarget(BlockWorld block, BotWorld bot)
    {
        bot.BlockSetAsTarget(ColorSkill(block.Color).BotDamage);
    }

    public void BlockAttackToBot(BlockWorld block, BotWorld bot)
    {
        bot.Boom(ColorSkill(block.Color).BotDamage);
    }

    public int TotemMaxChain(QuadColors color)
    {
        return ColorSkill(color).ChainSize;
    }

    public bool TotemNowShowing(QuadColors color)
    {
        return ColorSkill(color).NowShowing;
    }

    public int TotemWhiteTotalFires()
    {
        return _skills.ColorWhite.CurrentLevel.ValueInt32;
    }

    public float TotemGreenTotalPowers()
    {
        return _skills.ColorGreen.CurrentLevel.ValueSingle;
    }

    public float TotemBlueTotalTimes()
    {
        return _skills.ColorBlue.CurrentLevel.ValueSingle;
    }

    public int TotemRedTotalDamage()
    {
        return _skills.ColorRed.CurrentLevel.ValueInt32;
    }

    public float TotemYellowTotalTimes()
    {
        return _skills.ColorYellow.CurrentLevel.ValueSingle;
    }

    public int TotemPurpleTotalFires()
    {
        return _skills.ColorPurple.CurrentLevel.ValueInt32;
    }
}
