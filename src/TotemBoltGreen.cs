/*
 * Bolt that, on arrival, raises the level controller's power by the amount given to InitGreen.
 */
using UnityEngine;

public class TotemBoltGreen : TotemBoltFloater
{
    private float _powers;

    public void InitGreen(float powers)
    {
        this._powers = powers;
    }

    #region Overrides

    public override void OnEnd()
    {
        this.LevelController.IncreasePower(this._powers);
    }

    #endregion
}
