/*
 * Faster bolt (speed 20) that unfreezes its target block on arrival, if a block was set.
 */
using UnityEngine;

public class TotemBoltWhite : TotemBoltFloater
{
    public TotemBoltWhite()
    {
        this.FlySpeed = 20;
    }

    #region Overrides

    public override void OnEnd()
    {
        if (this.Block != null)
        {
            this.Block.UnFreeze();
        }
    }

    #endregion
}
