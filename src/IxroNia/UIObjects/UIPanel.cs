/*
 * MonoBehaviour that draws a textured panel and its child controls in OnGUI. It can slide, fade
 * and scale the panel in and out. For each channel, position X, alpha and scale, it keeps a show
 * animation, a hide animation and a current one. ShowPanel picks and starts the current set.
 * Update advances it each frame and writes its values into Self. EndShowAnimation runs as the end
 * callback of one channel and applies the final state. Start calls Init, which replaces every
 * animation with EaseAnimationsNothing, so Enable*Animation calls must come after Start.
 */
using System.Collections.Generic;
using UnityEngine;
using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;


namespace IxroNia.UIObjects
{
    /// <summary>
    /// A panel with controls on OnGUI.
    /// </summary>
    public class UIPanel : MonoBehaviour
    {
        /// <summary>
        /// The background of the panel texture.
        /// </summary>
        public Texture2D Bachground;


        /// <summary>
        /// The background rect of the panel in <see cref="Bachground"/> texture.
        /// </summary>
        public Rect BackgroundRect;

        /// <summary>
        /// The size of the background of the panel.
        /// </summary>
        public Vector2 BackgroundSize;

        /// <summary>
        /// Self.
        /// </summary>
        public UIRenderable Self { get; private set; }

        /// <summary>
        /// Child controls; the panel updates and draws them and keeps their depth one below its
        /// own.
        /// </summary>
        private readonly List<UIRenderable> _controls;

        /// <summary>
        /// Set by any Enable*Animation call. While false, ShowPanel switches visibility at once
        /// instead of animating.
        /// </summary>
        private bool _haveAnimation;

        private bool _animPositionXEnabled;
        private EaseAnimations _animPositionXShow;
        private EaseAnimations _animPositionXHide;
        private EaseAnimations _animPositionXCurr;

        private bool _animAlphaEnabled;
        private EaseAnimations _animAlphaShow;
        private EaseAnimations _animAlphaHide;
        private EaseAnimations _animAlphaCurr;

        private bool _animScaleEnabled;
        private EaseAnimations _animScaleShow;
        private EaseAnimations _animScaleHide;
        private EaseAnimations _animScaleCurr;

        /// <summary>
        /// True from ShowPanel until EndShowAnimation; Update advances animations only while it is
        /// set.
        /// </summary>
        private bool _animGoing;

        /// <summary>
        /// Visibility that the running transition is heading for. EndShowAnimation reads it to
        /// decide whether to hide Self once a hide finishes.
        /// </summary>
        private bool _visibleFlag;

        /// <summary>
        /// Self and the control list are created here so they exist before Start. Init later resets
        /// the depth to 9000.
        /// </summary>
        public UIPanel(int depth = 9000)
        {
            Self = new UIRenderable {Enabled = true};
            Self.SetDepth(depth);

            _controls = new List<UIRenderable>();
        }

        private void Start()
        {
            Init(9000);
        }

        public void Init(int depth = 9000)
        {
            // Init also resets depth, so a depth passed to the constructor does not survive Start.
            Self.SetDepth(depth);
            Self.SetTexture(Bachground, BackgroundRect, BackgroundSize);

            _animPositionXShow = EaseAnimations.EaseAnimationsNothing;
            // In the default set, only the position-X animations carry the end callback.
            _animPositionXShow.SetOnEndFunction(EndShowAnimation);

            _animPositionXHide = EaseAnimations.EaseAnimationsNothing;
            _animPositionXHide.SetOnEndFunction(EndShowAnimation);

            _animPositionXCurr = _animPositionXShow;

            _animAlphaShow = EaseAnimations.EaseAnimationsNothing;
            _animAlphaHide = EaseAnimations.EaseAnimationsNothing;
            _animAlphaCurr = _animAlphaShow;

            _animScaleShow = EaseAnimations.EaseAnimationsNothing;
            _animScaleHide = EaseAnimations.EaseAnimationsNothing;
            _animScaleCurr = _animScaleShow;
        }
		
        public void EnableShowAnimation()
        {
            _haveAnimation = true;

            // Slides in from the screen's right edge to the horizontally centred x over 0.5 s and
            // back out over 0.2 s. For example, with a screen width of 800 and a panel width of
            // 400, the show runs 800→200 and the hide runs 200→800. Self.Size is read at call
            // time.
            _animPositionXShow = new EaseAnimations(EaseAnimationTypes.EaseOutBack,
                DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, 0.5f);

            _animPositionXHide = new EaseAnimations(EaseAnimationTypes.EaseNo,
                (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, DisplayHelper.WorkingScreenSize.x, 0.2f);
            _animPositionXShow.SetOnEndFunction(EndShowAnimation);
            _animPositionXHide.SetOnEndFunction(EndShowAnimation);

            _animPositionXEnabled = true;

            // Alpha fades 0.2→1 on show and 1→0.2 on hide. The end callback stays on the position
            // animations.
            _animAlphaShow = new EaseAnimations(EaseAnimationTypes.EaseOut, 0.2f, 1f, 0.5f);
            _animAlphaHide = new EaseAnimations(EaseAnimationTypes.EaseOut, 1, 0.2f, 0.2f);
            _animAlphaEnabled = true;
        }

        public void EnableShowPositionXAnimation(EaseAnimations animationPositionShow, EaseAnimations animationPositionHide, bool isEndAnimation)
        {
            _haveAnimation = true;
            _animPositionXEnabled = true;
            _animPositionXShow = animationPositionShow;
            _animPositionXHide = animationPositionHide;

            // With isEndAnimation, only this channel signals the end of a transition; the other
            // channels' callbacks are cleared, so EndShowAnimation runs once. Without it, existing
            // callbacks stay as they are.
            if (isEndAnimation)
            {
                _animPositionXShow.SetOnEndFunction(EndShowAnimation);
                _animPositionXHide.SetOnEndFunction(EndShowAnimation);

                _animAlphaShow.SetOnEndFunction(null);
                _animAlphaHide.SetOnEndFunction(null);

                _animScaleShow.SetOnEndFunction(null);
                _animScaleHide.SetOnEndFunction(null);
            }

            // Makes the current animations match the next transition without starting them.
            RefreshAnimationCurrent();
        }

        public void EnableShowAlphaAnimation(EaseAnimations animationAlphaShow, EaseAnimations animationAlphaHide, bool isEndAnimation)
        {
            _haveAnimation = true;
            _animAlphaEnabled = true;
            _animAlphaShow = animationAlphaShow;
            _animAlphaHide = animationAlphaHide;

            if (isEndAnimation)
            {
                _animAlphaShow.SetOnEndFunction(EndShowAnimation);
                _animAlphaHide.SetOnEndFunction(EndShowAnimation);

                _animPositionXShow.SetOnEndFunction(null);
                _animPositionXHide.SetOnEndFunction(null);

                _animScaleShow.SetOnEndFunction(null);
                _animScaleHide.SetOnEndFunction(null);
            }

            RefreshAnimationCurrent();
        }

        public void EnableShowScaleAnimation(EaseAnimations animationScaleShow, EaseAnimations animationScaleHide, bool isEndAnimation)
        {
            _haveAnimation = true;
            _animScaleEnabled = true;
            _animScaleShow = animationScaleShow;
            _animScaleHide = animationScaleHide;

            if (isEndAnimation)
            {
                _animScaleShow.SetOnEndFunction(EndShowAnimation);
                _animScaleHide.SetOnEndFunction(EndShowAnimation);

                _animPositionXShow.SetOnEndFunction(null);
                _animPositionXHide.SetOnEndFunction(null);

                _animAlphaShow.SetOnEndFunction(null);
                _animAlphaHide.SetOnEndFunction(null);
            }

            RefreshAnimationCurrent();
        }

        private void RefreshAnimationCurrent()
        {
            // A hidden panel's next transition is a show and a visible panel's is a hide, so the
            // show or hide set is chosen from Self.Visible.
            _animPositionXCurr = !Self.Visible ? _animPositionXShow : _animPositionXHide;
            _animAlphaCurr = !Self.Visible ? _animAlphaShow : _animAlphaHide;
            _animScaleCurr = !Self.Visible ? _animScaleShow : _animScaleHide;
        }

        public void SetDepth(int depth)
        {
            Self.SetDepth(depth);
            // Children sit one depth below the panel, the same offset that AddControl applies.
            var depthChild = depth - 1;
            foreach (var control in _controls)
            {
                control.SetDepth(depthChild);
            }
        }

        public virtual void SetEnable(bool isEnabled)
        {
            Self.Enabled = isEnabled;
        }

        /// <summary>
        /// Changes visibility at once, without animation. It also points the position and alpha
        /// animations at the following transition; the current scale animation is left as it is.
        /// </summary>
        public void SetVisible(bool visible)
        {
            Self.Visible = visible;

            _animPositionXCurr = !Self.Visible ? _animPositionXShow : _animPositionXHide;
            _animAlphaCurr = !Self.Visible ? _animAlphaShow : _animAlphaHide;
        }

        public bool IsVisible()
        {
            return Self.Visible;
        }

        public void ToggleVisible()
        {
            SetVisible(!Self.Visible);
        }

        public void ShowPanel(bool isShow)
        {
            if (!_haveAnimation)
            {
                _visibleFlag = isShow;
                Self.Visible = isShow;
                return;
            }

            _visibleFlag = isShow;

            _animGoing = true;

            // On show, Self becomes visible before the animation starts so it is drawn while
            // animating. On hide, it stays visible until EndShowAnimation runs.
            if (isShow)
            {
                Self.Visible = true;
                _animPositionXCurr = _animPositionXShow;
                _animAlphaCurr = _animAlphaShow;
                _animScaleCurr = _animScaleShow;
            }
            else
            {
                _animPositionXCurr = _animPositionXHide;
                _animAlphaCurr = _animAlphaHide;
                _animScaleCurr = _animScaleHide;
            }

            // All three channels are started, but Update writes values only for the enabled ones.
            _animPositionXCurr.Start();
            _animAlphaCurr.Start();
            _animScaleCurr.Start();
        }

        public void ShowPanel()
        {
            ShowPanel(true);
        }

        public void HidePanel()
        {
            ShowPanel(false);
        }

        /// <summary>
        /// Runs as the end callback of whichever animation holds it. It stops all three current
        /// animations and writes their final values, so the panel lands exactly on the end state.
        /// </summary>
        private void EndShowAnimation()
        {
            _animGoing = false;

            // A finished show leaves Self visible; only a finished hide turns it off.
            if (!_visibleFlag)
            {
                Self.Visible = false;
            }

            _animPositionXCurr.Stop(false);
            _animAlphaCurr.Stop(false);
            _animScaleCurr.Stop(false);

            if (_animPositionXEnabled)
            {
                Self.Position.x = _animPositionXCurr.Value;
            }

            if (_animAlphaEnabled)
            {
                Self.SetAlpha(_animAlphaCurr.Value);
            }
            if (_animScaleEnabled)
            {
                Self.Scale = _animScaleCurr.Value;
            }
        }

        public void AddControl(UIRenderable control)
        {
            // The control is parented to Self and placed one depth below it before being added.
            control.SetParent(Self);
            control.SetDepth(Self.Depth - 1);
            _controls.Add(control);
        }

        public virtual void Update()
        {
            var dt = Time.deltaTime;

            // Self and every control are updated each frame whether or not an animation is
            // running.
            Self.Update(dt);

            foreach (var control in _controls)
            {
                control.Update(dt);
            }

            if (_animGoing)
            {
                _animPositionXCurr.Update(Time.deltaTime);
                _animAlphaCurr.Update(Time.deltaTime);
                _animScaleCurr.Update(Time.deltaTime);

                // Position animation moves only the x coordinate; y is left as it was.
                if (_animPositionXEnabled)
                {
                    Self.Position.x = _animPositionXCurr.Value;
                }

                if (_animAlphaEnabled)
                {
                    Self.SetAlpha(_animAlphaCurr.Value);
                }
                if (_animScaleEnabled)
                {
                    Self.Scale = _animScaleCurr.Value;
                }
            }
        }

        public virtual void OnGUI()
        {
            // A hidden panel draws nothing, not even its controls.
            if (!Self.Visible)
            {
                return;
            }

            // The panel background is drawn before its controls, in the order the controls were
            // added.
            Self.Draw();

            foreach (var control in _controls)
            {
                control.Draw();
            }
        }
    }
}
