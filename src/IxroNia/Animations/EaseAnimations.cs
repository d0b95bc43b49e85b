/*
 * Animates one float from a start value to an end value over a time, driven by Update with each
 * frame's delta. Start arms it and resets the elapsed time, and Update moves it along the chosen
 * easing curve. Once the elapsed time reaches the duration, Stop(true) pins the value and the end
 * callback fires. SetAnimationData can give it new values, and the Nothing type keeps Value at the
 * start the whole time.
 */
using System;

namespace IxroNia.Animations
{
    /// <summary>
    /// A value eased from a start to an end over a time. It runs only between Start and its end,
    /// when Value is the end value and the end callback runs once.
    /// </summary>
    public class EaseAnimations
    {
        private EaseAnimationTypes _type;
        private float _start;
        private float _time;
        private float _elapsed;
        private bool _running;
        private Action _onEnd;

        public EaseAnimations(EaseAnimationTypes type, float start, float end, float time)
        {
            _type = type;
            SetAnimationData(start, end, time);
        }

        /// <summary>
        /// A new animation each time, so every caller can give it its own end callback.
        /// </summary>
        public static EaseAnimations EaseAnimationsNothing
        {
            get { return new EaseAnimations(EaseAnimationTypes.Nothing, 0f, 0f, 0f); }
        }

        public float Value { get; private set; }
        public float EndValue { get; private set; }

        public void SetAnimationData(float start, float end, float time)
        {
            _start = start;
            EndValue = end;
            _time = time;
            // Value jumps to the new start, but a running animation keeps its elapsed time.
            Value = start;
        }

        public void SetAnimationType(EaseAnimationTypes type)
        {
            _type = type;
        }

        public void SetOnEndFunction(Action onEnd)
        {
            _onEnd = onEnd;
        }

        public void Start()
        {
            _elapsed = 0f;
            Value = _start;
            _running = true;
        }

        /// <summary>
        /// Stop(true) leaves Value at the end value; Stop(false) leaves it where it is.
        /// </summary>
        public void Stop(bool toEnd)
        {
            _running = false;
            if (toEnd)
            {
                // Nothing stops on its start value, matching Ease returning 0 for it.
                Value = _type == EaseAnimationTypes.Nothing ? _start : EndValue;
            }
        }

        public void Update(float deltaTime)
        {
            if (!_running)
            {
                return;
            }

            _elapsed += deltaTime;
            // A zero time ends on the first Update. Stop clears the running flag before the
            // callback runs, so the callback may call Start to restart the animation.
            if (_elapsed >= _time)
            {
                Stop(true);
                if (_onEnd != null)
                {
                    _onEnd();
                }
                return;
            }

            // Example with EaseOutQuad from 0 to 100 over 2: after 1 second t is 0.5, the curve
            // gives 0.5 * 1.5 = 0.75, and Value is 75.
            Value = _start + (EndValue - _start) * Ease(_elapsed / _time);
        }

        private float Ease(float t)
        {
            switch (_type)
            {
                case EaseAnimationTypes.Nothing:
                    return 0f;
                case EaseAnimationTypes.EaseOutQuad:
                    return t * (2f - t);
                case EaseAnimationTypes.EaseOutBounce:
                    return Bounce(t);
                case EaseAnimationTypes.EaseOutElastic:
                    // This curve starts at 0, since sin(-π/2) is -1, then overshoots above 1 and
                    // settles back to 1.
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
                case EaseAnimationTypes.EaseOut:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
                case EaseAnimationTypes.EaseOutBack:
                    const float s = 1.70158f;
                    var u = t - 1f;
                    // This curve rises from 0 at t 0, overshoots 1 near the end and returns to 1
                    // at t 1.
                    return u * u * ((s + 1f) * u + s) + 1f;
                default:
                    // Unlisted types are linear.
                    return t;
            }
        }

        private static float Bounce(float t)
        {
            // Four parabolic arcs; the last ends exactly at 1 when t is 1, since 7.5625 * (0.125 /
            // 2.75)² is 0.015625.
            if (t < 1f / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
