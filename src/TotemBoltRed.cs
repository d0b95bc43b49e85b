/*
 * Bolt that, on arrival, hits the bot given to InitRed with the stored damage, if a bot was set.
 */
using UnityEngine;

public class TotemBoltRed : TotemBoltFloater
{
    private int _damage;
    private BotWorld _bot;

    public void InitRed(BotWorld bot, int damage)
    {
        this._damage = damage;
        this._bot = bot;
    }

    public override void OnEnd()
    {
        if (this._bot != null)
        {
            this._bot.Boom(_damage);
        }
    }
}
