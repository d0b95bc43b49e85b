/*
 * Bolt that, on arrival, freezes the bot given to InitBlue for the given time, if a bot was set.
 */
using UnityEngine;

public class TotemBoltBlue : TotemBoltFloater
{
    private float _times;
    private BotWorld _bot;

    public void InitBlue(BotWorld bot, float times)
    {
        this._times = times;
        this._bot = bot;
    }

    public override void OnEnd()
    {
        if (this._bot != null)
        {
            this._bot.BotFreeze(this._times);
        }
    }
}
