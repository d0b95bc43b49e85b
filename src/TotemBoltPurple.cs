/*
 * Faster bolt (speed 20) that, on arrival, starts the target block flying if one is set, then
 * notifies the level controller.
 */
using UnityEngine;

public class TotemBoltPurple : TotemBoltFloater
{
    public TotemBoltPurple()
    {
        this.FlySpeed = 20;
    }

    #region Overrides

    public override void OnEnd()
    {
        if (this.Block != null)
        {
            this.Block.StartFly();
        }

        this.LevelController.BlockFloated();
    }

    #endregion
}
