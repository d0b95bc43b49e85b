/*
 * Maps each QuadColors value to a Unity Color through an extension method. Purple uses Unity's
 * magenta, and any unlisted value falls back to white.
 */
using UnityEngine;

public static class QuadColorsHelper
{
    public static Color GetColor(this QuadColors color)
    {
        switch (color)
        {
            case QuadColors.White:
                return Color.white;
            case QuadColors.Green:
                return Color.green;
            case QuadColors.Blue:
                return Color.blue;
            case QuadColors.Red:
                return Color.red;
            case QuadColors.Yellow:
                return Color.yellow;
            case QuadColors.Purple:
                return Color.magenta;
            default:
                return Color.white;
            
        }
    }


}
