/*
 * Panel at the origin, initialised with 2000 and hidden from Start. It adds no controls.
 */
using UnityEngine;
using IxroNia.UIObjects;
using IxroNia.Controls;

public class LevelTransparentPanel : UIPanel
{
    public LevelTransparentPanel()
        : base(9000)
    {
    }

    // Use this for initialization
    void Start () 
    {
        Init(2000);
        Self.Position = new Vector2(0, 0);

        SetVisible(false);
    }
}
