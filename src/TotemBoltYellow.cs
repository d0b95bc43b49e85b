/*
 * Bolt that, on arrival, adds the time given to InitYellow to the level controller.
 */
using UnityEngine;

public class TotemBoltYellow : TotemBoltFloater
{
    private float _times;

    public void InitYellow(float times)
    {
        this._times = times;
    }

    public override void OnEnd()
    {
        this.LevelController.IncreaseTime(this._times);
    }
}
