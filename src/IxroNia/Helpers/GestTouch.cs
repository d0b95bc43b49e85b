/*
 * Holds the state of one touch: finger id, position, movement delta and direction. A new instance
 * has FingerId -1, zero vectors and Idle direction.
 */
using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// An user first touch.
    /// </summary>
    public class GestTouch
    {
        public GestTouch()
        {
            FingerId = -1;
            Position = Vector2.zero;
            DeltaPosition = Vector2.zero;
            MoveDirection = MoveDirection.Idle;
        }

        public int FingerId { get; set; }

        public Vector2 Position { get; set; }

        public Vector2 DeltaPosition { get; set; }

        public MoveDirection MoveDirection { get; set; }
    }
}
