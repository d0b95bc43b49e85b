using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// Every panel position is written for a 768 by 1280 working screen.
    /// </summary>
    public static class DisplayHelper
    {
        public static Vector2 WorkingScreenSize
        {
            get { return new Vector2(768f, 1280f); }
        }

        /// <summary>
        /// An engine screen point (origin bottom-left) in GUI coordinates (origin top-left).
        /// </summary>
        public static Vector2 UnityToNormalCoord(Vector2 point)
        {
            return new Vector2(point.x, Screen.height - point.y);
        }
    }
}
