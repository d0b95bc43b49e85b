/*
 * Writes a Rect's position and size to the Unity console as one line.
 */
using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// Helper for debug.
    /// </summary>
    public static class DebugHelper
    {
        public static void LogRect(Rect rect)
        {
            Debug.Log(string.Format("RECT --->   x:{0}; y:{1}   w:{2}; h:{3}", rect.x, rect.y, rect.width, rect.height));
        }
    }
}
