/*
 * Turns the engine's per-frame touch list into gestures: taps, hovers, swipes, a start point and a
 * check that no touch is down. Every query goes through Touches, which on its first call in a
 * frame records the start point of each new touch in Began, keyed by finger id; GetTap later
 * checks an ending touch against that point. Because this recording happens once per frame, any
 * number of queries in one frame see the same state. A touch's start is known only if some query
 * ran in the frame where it began.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// Touch gestures read from the engine's input. Where each touch began is remembered, so a tap
    /// is a touch that ended about where it began. firstTouchOnly keeps to the touch with finger 0.
    /// </summary>
    public static class GestHelpers
    {
        /// <summary>
        /// The most pixels a touch may move between its start and end and still count as a tap.
        /// </summary>
        private const float TapDistance = 20f;

        /// <summary>
        /// An entry stays until the same finger begins again and overwrites it.
        /// </summary>
        private static readonly Dictionary<int, Vector2> Began = new Dictionary<int, Vector2>();
        private static int _trackedFrame = -1;

        private static IEnumerable<Touch> Touches(bool firstTouchOnly)
        {
            if (_trackedFrame != Time.frameCount)
            {
                _trackedFrame = Time.frameCount;
                foreach (var touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        Began[touch.fingerId] = touch.position;
                    }
                }
            }

            foreach (var touch in Input.touches)
            {
                if (!firstTouchOnly || touch.fingerId == 0)
                {
                    yield return touch;
                }
            }
        }

        private static GestTouch ToGest(Touch touch)
        {
            return new GestTouch { FingerId = touch.fingerId, Position = touch.position, DeltaPosition = touch.deltaPosition };
        }

        public static GestTouch GetTap(bool firstTouchOnly)
        {
            foreach (var touch in Touches(firstTouchOnly))
            {
                Vector2 start;
                // The first ending touch within 20 pixels of its start is returned; a touch with
                // no recorded start never counts as a tap.
                if (touch.phase == TouchPhase.Ended && Began.TryGetValue(touch.fingerId, out start)
                    && (touch.position - start).magnitude <= TapDistance)
                {
                    return ToGest(touch);
                }
            }
            return null;
        }

        public static GestTouch GetHover(bool firstTouchOnly)
        {
            foreach (var touch in Touches(firstTouchOnly))
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    return ToGest(touch);
                }
            }
            return null;
        }

        public static Vector2 GetBegan()
        {
            foreach (var touch in Touches(false))
            {
                if (touch.phase == TouchPhase.Began)
                {
                    return touch.position;
                }
            }
            // Returns zero when nothing began this frame, the same value as a touch at the origin.
            return Vector2.zero;
        }

        /// <summary>
        /// True when no touch is down any more.
        /// </summary>
        public static bool TouchEnded()
        {
            foreach (var touch in Touches(false))
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    return false;
                }
            }
            // Also true when there are no touches at all.
            return true;
        }

        /// <summary>
        /// A touch that moved, with the direction of the larger axis of its move; Up is towards the
        /// top of the screen.
        /// </summary>
        public static GestTouch GetSwipe(bool firstTouchOnly)
        {
            foreach (var touch in Touches(firstTouchOnly))
            {
                var move = touch.deltaPosition;
                if (touch.phase != TouchPhase.Moved || move == Vector2.zero)
                {
                    continue;
                }

                var gest = ToGest(touch);
                // Ties go to the horizontal axis, so a move of 30, 30 reads as Right; a positive y
                // reads as Up because engine y grows upward.
                if (System.Math.Abs(move.x) >= System.Math.Abs(move.y))
                {
                    gest.MoveDirection = move.x > 0 ? MoveDirection.Right : MoveDirection.Left;
                }
                else
                {
                    gest.MoveDirection = move.y > 0 ? MoveDirection.Up : MoveDirection.Down;
                }
                return gest;
            }
            return null;
        }
    }
}
