/*
 * Extension methods on MoveDirection: one flips a direction, and the other turns a direction into
 * a unit Vector2 in which positive y points up.
 */
using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// Helper for <see cref="MoveDirection"/>.
    /// </summary>
    public static class MoveDirectionHelpers
    {
        public static MoveDirection GetInversed(this MoveDirection direction)
        {
            // Idle has no opposite, so it maps to itself.
            if (direction == MoveDirection.Idle)
            {
                return MoveDirection.Idle;
            }

            // Right and Left swap, Up becomes Down, and any remaining value, Down included,
            // becomes Up.
            return direction == MoveDirection.Right 
                ? MoveDirection.Left : 
                    direction == MoveDirection.Left 
                    ? MoveDirection.Right 
                        : direction == MoveDirection.Up
                        ? MoveDirection.Down
                        : MoveDirection.Up;
        }

        /// <summary>
        /// Get vector of a <see cref="MoveDirection"/>.
        /// </summary>
        /// <param name="direction">The direction to get vector.</param>
        public static Vector2 VectorDirection(this MoveDirection direction)
        {
            // For example, Right gives (1, 0) and Down gives (0, -1).
            switch (direction)
            {
                case MoveDirection.Idle:
                    return Vector2.zero;
                case MoveDirection.Up:
                    return new Vector2(0, 1);
                case MoveDirection.Down:
                    return new Vector2(0, -1);
                case MoveDirection.Right:
                    return new Vector2(1, 0);
                case MoveDirection.Left:
                    return new Vector2(-1, 0);
            }

            // Values not matched by the switch give a zero vector, the same as Idle.
            return Vector2.zero;
        }
    }
}
