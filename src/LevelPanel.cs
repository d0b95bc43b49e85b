/*
 * In-level HUD. It shows a power bar with a turning motor, up to six gold cubes with burst
 * effects, a time readout, a colour totem that slides in from the left, a menu button, and the
 * level-start and shuffle captions. Outside code drives it through its public methods. Each effect
 * owns EaseAnimations that Update advances by Time.deltaTime only while a visibility check or flag
 * is set, and their end callbacks clear those guards. Power updates that arrive while the bar is
 * animating toward an empty percentage are held back and replayed when that animation ends.
 */
using UnityEngine;
using IxroNia;
using IxroNia.UIObjects;
using IxroNia.Controls;
using IxroNia.Animations;
using IxroNia.Helpers;

public class LevelPanel : UIPanel
{
    public LevelController LevelController;

    public Texture2D TextTexture;
    public Texture2D ObjectsTexture;
    public GUISkin TextSkin;
    public Texture2D AnimTexture;
    public Texture2D TotemsTexture;

    private UIRenderable _shuffleText;
    private EaseAnimations _shuffleScaleAnimation;
    private EaseAnimations _shuffleAlphaAnimation;

    private UIRenderable _levelStartText;
    private EaseAnimations _levelStartScaleAnimation;
    private EaseAnimations _levelStartAlphaAnimation;

    private UIText _levelText;
    private EaseAnimations _levelTextPosAnimation;

    private UIClickable _menuBtn;

    private UIRenderable _powerLine;
    private UIRenderable _powerFront;
    /// <summary>
    /// InitControls replaces the start values of _powerZeroPos, _powerMaxPos and _powerSize using
    /// the power line's width.
    /// </summary>
    private float _powerZeroPos = 0;
    private float _powerMaxPos = 33;
    private EaseAnimations _powerLineAnim;
    /// <summary>
    /// Gates the per-frame advance of _powerLineAnim and the motor spin.
    /// </summary>
    private bool _powerAnimGo = false;

    private float _powerSize = 170;

    private UIRenderable _powerMotor;
    private UIRenderable _powerMotorCenter;

    private UIRenderable _cubeGold1;
    private UIRenderable _cubeGold2;
    private UIRenderable _cubeGold3;
    private UIRenderable _cubeGold4;
    private UIRenderable _cubeGold5;
    private UIRenderable _cubeGold6;
    private Rect _cubeGoldenRect;
    private Rect _cubeNormalRect;

    private UIAnimated _goldenBoom1;
    private UIAnimated _goldenBoom2;
    private UIAnimated _goldenBoom3;
    private UIAnimated _goldenBoom4;
    private UIAnimated _goldenBoom5;
    private UIAnimated _goldenBoom6;

    /// <summary>
    /// Shifts a cube's top-left corner to the burst's top-left corner, so the burst is centred on
    /// the cube.
    /// </summary>
    private Vector2 _goldenBoomOffset;

    private UIText _timeText;
    private float _levelTime;

    private UIRenderable _cubeTotem;
    private Rect _totemRect1;
    private Rect _totemRect2;
    private Rect _totemRect3;
    private Rect _totemRect4;
    private Rect _totemRect5;
    private Rect _totemRect6;
    private EaseAnimations _totemAnimShow;
    private EaseAnimations _totemAnimHide;
    private EaseAnimations _totemAnimCurr;
    /// <summary>
    /// While true, Update moves the totem along _totemAnimCurr.
    /// </summary>
    private bool _isTotemAnimation;

    public LevelPanel()
        : base(9000)
    {
    }

    // Use this for initialization
    void Start()
    {
        Init(5000);

        InitControls();

        Self.Position = new Vector2(0, 0);
    }
    private void InitControls()
    {
        _shuffleScaleAnimation = new EaseAnimations(EaseAnimationTypes.EaseOutBack, 1f, 2.6f, 0.8f);
        _shuffleScaleAnimation.SetOnEndFunction(ShuffleEndAnimation);
        _shuffleAlphaAnimation = new EaseAnimations(EaseAnimationTypes.EaseOut, 1f, 0.2f, 1f);

        _shuffleText = new UIRenderable();
        _shuffleText.SetTexture(TextTexture,
            QuadLife.Language != GameLanguages.Russian ? new Rect(500, 0, 500, 60) : new Rect(0, 0, 500, 60),
            new Vector2(500, 60));
        // Centred horizontally, low on the screen at y 860, and hidden until ShowShuffleText.
        _shuffleText.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - _shuffleText.Size.x) / 2, 860);
        _shuffleText.Visible = false;
        AddControl(_shuffleText);

        _powerLine = new UIRenderable();
        _powerLine.SetTexture(ObjectsTexture, new Rect(15, 135, 720, 60), Vector2.zero);
        _powerLine.Position = new Vector2(33, 128);
        AddControl(_powerLine);

        _powerFront = new UIRenderable();
        _powerFront.SetTexture(ObjectsTexture, new Rect(233, 19, 48, 63), Vector2.zero);
        _powerFront.Position = new Vector2(0, 122);
        AddControl(_powerFront);

        // The line slides left and right behind _powerFront. If the line's Size.x is 720, its
        // source width, then _powerSize is 600 and _powerZeroPos is -576, so x runs from -576 up
        // to 24.
        _powerMaxPos = 144;
        _powerSize = _powerLine.Size.x - 120;
        _powerZeroPos = -_powerLine.Size.x + _powerMaxPos;
        _powerLine.Position.x = _powerZeroPos;

        _powerMotor = new UIRenderable();
        _powerMotor.SetTexture(ObjectsTexture, new Rect(300, 0, 100, 96), Vector2.zero);
        _powerMotor.Position = new Vector2(20, 163);
        AddControl(_powerMotor);

        _powerMotorCenter = new UIRenderable();
        _powerMotorCenter.SetTexture(ObjectsTexture, new Rect(400, 24, 48, 48), Vector2.zero);
        _powerMotorCenter.Position = new Vector2(46, 187);
        AddControl(_powerMotorCenter);

        // The values given here are placeholders. SetLevelPower replaces the start, end and
        // duration before every run.
        _powerLineAnim = new EaseAnimations(EaseAnimationTypes.EaseOutQuad, 0, 1, 1f);
        _powerLineAnim.SetOnEndFunction(PowersAnimEnd);

        // Golden and normal cube images sit side by side at the top of ObjectsTexture. Every cube
        // starts with the normal one.
        _cubeGoldenRect = new Rect(0, 0, 76, 76);
        _cubeNormalRect = new Rect(76, 0, 76, 76);

        _cubeGold1 = new UIRenderable();
        _cubeGold1.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold1.Position = new Vector2(500, 48);
        AddControl(_cubeGold1);

        _cubeGold2 = new UIRenderable();
        _cubeGold2.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold2.Position = new Vector2(484, 23);
        AddControl(_cubeGold2);

        _cubeGold3 = new UIRenderable();
        _cubeGold3.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold3.Position = new Vector2(422, 48);
        AddControl(_cubeGold3);

        _cubeGold4 = new UIRenderable();
        _cubeGold4.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold4.Position = new Vector2(406, 23);
        AddControl(_cubeGold4);

        _cubeGold5 = new UIRenderable();
        _cubeGold5.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold5.Position = new Vector2(344, 48);
        AddControl(_cubeGold5);

        _cubeGold6 = new UIRenderable();
        _cubeGold6.SetTexture(ObjectsTexture, _cubeNormalRect, Vector2.zero);
        _cubeGold6.Position = new Vector2(328, 23);
        AddControl(_cubeGold6);

        Vector2 boomSize = new Vector2(96, 96);
        // A 76-pixel cube's centre (38, 38) minus half of the 96-pixel burst (48, 48) gives an
        // offset of (-10, -10).
        _goldenBoomOffset = new Vector2(_cubeGoldenRect.width / 2, _cubeGoldenRect.height / 2);
        _goldenBoomOffset -= boomSize / 2;
        _goldenBoom1 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom1.Position = _cubeGold1.Position + _goldenBoomOffset;
        // Each burst stays stopped until GoldCollected plays the matching one.
        _goldenBoom1.Stop();
        AddControl(_goldenBoom1);

        _goldenBoom2 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom2.Position = _cubeGold2.Position + _goldenBoomOffset;
        _goldenBoom2.Stop();
        AddControl(_goldenBoom2);

        _goldenBoom3 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom3.Position = _cubeGold3.Position + _goldenBoomOffset;
        _goldenBoom3.Stop();
        AddControl(_goldenBoom3);

        _goldenBoom4 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom4.Position = _cubeGold4.Position + _goldenBoomOffset;
        _goldenBoom4.Stop();
        AddControl(_goldenBoom4);

        _goldenBoom5 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom5.Position = _cubeGold5.Position + _goldenBoomOffset;
        _goldenBoom5.Stop();
        AddControl(_goldenBoom5);

        _goldenBoom6 = new UIAnimated(AnimTexture, boomSize, 1f / 30f, false, true, -1);
        _goldenBoom6.Position = _cubeGold6.Position + _goldenBoomOffset;
        _goldenBoom6.Stop();
        AddControl(_goldenBoom6);

        // The six 160-pixel totem images form a 3 by 2 grid in TotemsTexture.
        _totemRect1 = new Rect(0, 0, 160, 160);
        _totemRect2 = new Rect(160, 0, 160, 160);
        _totemRect3 = new Rect(320, 0, 160, 160);
        _totemRect4 = new Rect(0, 160, 160, 160);
        _totemRect5 = new Rect(160, 160, 160, 160);
        _totemRect6 = new Rect(320, 160, 160, 160);

        _cubeTotem = new UIRenderable();
        _cubeTotem.SetTexture(TotemsTexture, _totemRect1, Vector2.zero);
        _cubeTotem.Position = new Vector2(-160, 300);

        // _cubeTotem converts these rects only after its texture is set. ShowTotem later passes
        // the converted rects to SetSourceRect, not the raw pixel rects.
        _totemRect1 = _cubeTotem.GenerateTextureRect(_totemRect1);
        _totemRect2 = _cubeTotem.GenerateTextureRect(_totemRect2);
        _totemRect3 = _cubeTotem.GenerateTextureRect(_totemRect3);
        _totemRect4 = _cubeTotem.GenerateTextureRect(_totemRect4);
        _totemRect5 = _cubeTotem.GenerateTextureRect(_totemRect5);
        _totemRect6 = _cubeTotem.GenerateTextureRect(_totemRect6);

        AddControl(_cubeTotem);

        // Showing moves x from -160, fully off the left edge for a 160-wide totem, to 0 over 0.8
        // s. Hiding goes back in 0.4 s. Both use the same end callback.
        _totemAnimShow = new EaseAnimations(EaseAnimationTypes.EaseOutQuad, -160, 0, 0.8f);
        _totemAnimShow.SetOnEndFunction(EndTotemAnimation);
        _totemAnimHide = new EaseAnimations(EaseAnimationTypes.EaseOut, 0, -160, 0.4f);
        _totemAnimHide.SetOnEndFunction(EndTotemAnimation);
        _totemAnimCurr = _totemAnimShow;

        _timeText = new UIText(TextSkin, "Score", new Vector2(136, 51));
        _timeText.Position = new Vector2(114, 55);
        _timeText.Text = "0";
        AddControl(_timeText);

        _menuBtn = new UIClickable(ObjectsTexture, new Rect(152,6,60,70), ShowMenu);
        _menuBtn.Position = new Vector2(680, 40);
        AddControl(_menuBtn);

        // The level-start caption shrinks from 1.5 to 0.5 while fading from 1 to 0.2, over 0.4 s.
        _levelStartScaleAnimation = new EaseAnimations(EaseAnimationTypes.EaseOutQuad, 1.5f, 0.5f, 0.4f);
        _levelStartScaleAnimation.SetOnEndFunction(BeforeStartEndAnimation);
        _levelStartAlphaAnimation = new EaseAnimations(EaseAnimationTypes.EaseOutQuad, 1.0f, 0.2f, 0.4f);

        _levelStartText = new UIRenderable();
        _levelStartText.SetTexture(TextTexture,
            QuadLife.Language != GameLanguages.Russian ? new Rect(500, 60, 500, 60) : new Rect(0, 60, 500, 60),
            new Vector2(500, 60));
        _levelStartText.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - _levelStartText.Size.x) / 2, (DisplayHelper.WorkingScreenSize.y - _levelStartText.Size.y) / 2);
        // Visible from the start, so Update advances all start animations every frame until
        // BeforeStartEndAnimation hides it.
        _levelStartText.Visible = true;
        AddControl(_levelStartText);

        _levelText = new UIText(TextSkin, "LevelText", new Vector2(560, 100));
        _levelText.Position = new Vector2((Self.Size.x - _levelText.Size.x) / 2, 240);
        _levelText.Text = string.Format("{0} {1}-{2}", QuadLife.Language != GameLanguages.Russian ? "Level" : "Уровень", QuadLife.PlayerData.CurrentLevel.Area,
            QuadLife.PlayerData.CurrentLevel.Number);
        _levelText.Visible = true;
        AddControl(_levelText);

        // Moves the level caption up from y 240 until its bottom edge reaches the top of the
        // screen, over 0.7 s.
        _levelTextPosAnimation = new EaseAnimations(EaseAnimationTypes.EaseOutQuad, _levelText.Position.y, -_levelText.Size.y, 0.7f);
        // Both this and the scale animation end in BeforeStartEndAnimation. The scale one finishes
        // first, at 0.4 s, hiding the caption, and that stops all three updates in Update.
        _levelTextPosAnimation.SetOnEndFunction(BeforeStartEndAnimation);
    }
    /// <summary>
    /// Reveals the first totalPowers cubes. Zero or less hides all of them, and more than 6 shows
    /// all six.
    /// </summary>
    public void InitPowers(int totalPowers)
    {
        _cubeGold1.Visible = totalPowers >= 1;
        _cubeGold2.Visible = totalPowers >= 2;
        _cubeGold3.Visible = totalPowers >= 3;
        _cubeGold4.Visible = totalPowers >= 4;
        _cubeGold5.Visible = totalPowers >= 5;
        _cubeGold6.Visible = totalPowers >= 6;
    }
    /// <summary>
    /// Only starts the animations; Update advances them.
    /// </summary>
    public void LevelGo()
    {
        _levelStartScaleAnimation.Start();
        _levelStartAlphaAnimation.Start();
        _levelTextPosAnimation.Start();
    }
    private void BeforeStartEndAnimation()
    {
        _levelStartText.Visible = false;
        _levelText.Visible = false;
    }
    public void ShowShuffleText()
    {
        // Stopping first lets a repeat call restart the effect from scale 1 and full alpha, even
        // mid-animation.
        _shuffleScaleAnimation.Stop(true);
        _shuffleAlphaAnimation.Stop(true);

        _shuffleText.Scale = 1f;
        _shuffleText.SetAlpha(1);
        _shuffleText.Visible = true;

        _shuffleScaleAnimation.Start();
        _shuffleAlphaAnimation.Start();
    }
    /// <summary>
    /// Hiding the text also halts the alpha animation, because Update checks visibility. The scale
    /// animation ends at 0.8 s, before the alpha one would end at 1 s.
    /// </summary>
    private void ShuffleEndAnimation()
    {
        _shuffleText.Visible = false;
    }
    public override void SetEnable(bool isEnabled)
    {
        base.SetEnable(isEnabled);

        // The menu button's visibility follows the panel's enabled state.
        _menuBtn.Visible = isEnabled;
    }
    private void ShowMenu()
    {
        LevelController.OnPause(true, true);
    }
    /// <summary>
    /// Any colour not listed falls back to the first (White) rect.
    /// </summary>
    private Rect GetTotemTextureRect(QuadColors color)
    {
        switch (color)
        {
            case QuadColors.White:
                return _totemRect1;
            case QuadColors.Green:
                return _totemRect2;
            case QuadColors.Blue:
                return _totemRect3;
            case QuadColors.Red:
                return _totemRect4;
            case QuadColors.Yellow:
                return _totemRect5;
            case QuadColors.Purple:
                return _totemRect6;
        }

        return _totemRect1;
    }
    public void ShowTotem(QuadColors color)
    {
        _cubeTotem.SetSourceRect(GetTotemTextureRect(color));

        // Switching _totemAnimCurr lets the shared end callback and Update act on whichever
        // animation ran last.
        _totemAnimCurr = _totemAnimShow;
        _isTotemAnimation = true;
        _totemAnimCurr.Start();
    }
    /// <summary>
    /// With momentaly, only x jumps to the hide end value of -160. The flag and the current
    /// animation are left as they are.
    /// </summary>
    public void HideTotem(bool momentaly = false)
    {
        if (momentaly)
        {
            _cubeTotem.Position.x = _totemAnimHide.EndValue;
            return;
        }

        _totemAnimCurr = _totemAnimHide;
        _isTotemAnimation = true;
        _totemAnimCurr.Start();
    }
    /// <summary>
    /// Stops any running totem animation before jumping to the hidden x, so Update cannot move the
    /// totem back.
    /// </summary>
    public void MomentalyHideTotem()
    {
        EndTotemAnimation();
        _cubeTotem.Position.x = _totemAnimHide.EndValue;
    }
    /// <summary>
    /// Shared end callback for showing and hiding. It stops the animation and pins x to the
    /// animation's final value.
    /// </summary>
    private void EndTotemAnimation()
    {
        _isTotemAnimation = false;
        _totemAnimCurr.Stop(false);

        _cubeTotem.Position.x = _totemAnimCurr.Value;
    }
    public void SetLevelTime(float time)
    {
        _levelTime = time;

        // Above 10 it shows whole units, otherwise one decimal. For example, 12.34 gives "12",
        // 9.87 gives "9.9", and exactly 10 gives "10.0".
        _timeText.Text = _levelTime > 10 ? _levelTime.ToString("F0") : _levelTime.ToString("F1");
    }
    /// <summary>
    /// Turns cube n golden and plays its burst. Values outside 1 to 6 change nothing.
    /// </summary>
    public void GoldCollected(int goldCollected)
    {
        if (goldCollected == 1)
        {
            _cubeGold1.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom1.Play();
        }
        else if (goldCollected == 2)
        {
            _cubeGold2.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom2.Play();
        }
        else if (goldCollected == 3)
        {
            _cubeGold3.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom3.Play();
        }
        else if (goldCollected == 4)
        {
            _cubeGold4.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom4.Play();
        }
        else if (goldCollected == 5)
        {
            _cubeGold5.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom5.Play();
        }
        else if (goldCollected == 6)
        {
            _cubeGold6.SetTextureRect(_cubeGoldenRect, Vector2.zero);
            _goldenBoom6.Play();
        }
    }
    /// <summary>
    /// While an animation toward an empty bar runs, calls only store their values, and only the
    /// latest call is kept. PowersAnimEnd replays it.
    /// </summary>
    public void SetLevelPower(float power, float fullPower)
    {
        if (_animToMax)
        {
            _powerAfterMaxAnim = power;
            _fullPowerAfterMaxAnim = fullPower;
            _haveAnimAfterMax = true;
            return;
        }

        // Percent and ByPercent come from MathHelpers. endPos is that share of _powerSize.
        float percenLength = MathHelpers.Percent(fullPower, power);
        float endPos = MathHelpers.ByPercent(_powerSize, percenLength);

        // A non-positive percentage sets _animToMax, so this animation plays out without being
        // replaced.
        if (percenLength <= 0)
            _animToMax = true;

        _powerAnimGo = true;

        // The target x is _powerZeroPos + _powerSize - endPos. An endPos of 0 gives the rightmost
        // x, and an endPos equal to _powerSize gives _powerZeroPos. The tween always starts from
        // the current x and lasts 1 s.
        _powerLineAnim.SetAnimationData(_powerLine.Position.x, _powerZeroPos + _powerSize - endPos, 1f);
        _powerLineAnim.Start();
        // Clears any pending value, since this call is now the latest one.
        _haveAnimAfterMax = false;
    }
    public void SetPowersEnded()
    {
        // Tints the whole line yellow. Nothing in this class resets the colour.
        _powerLine.Color = Color.yellow;
    }
    /// <summary>
    /// Clears _animToMax before replaying, so the replayed call starts its own animation instead of
    /// being held again.
    /// </summary>
    private void PowersAnimEnd()
    {
        _powerAnimGo = false;
        _powerLineAnim.Stop(false);
        _powerLine.Position.x = _powerLineAnim.Value;
        _animToMax = false;

        if (_haveAnimAfterMax)
            SetLevelPower(_powerAfterMaxAnim, _fullPowerAfterMaxAnim);
    }
    /// <summary>
    /// Set only when SetLevelPower gets a non-positive percentage, and cleared in PowersAnimEnd.
    /// </summary>
    private bool _animToMax;
    private bool _haveAnimAfterMax;
    private float _powerAfterMaxAnim;
    private float _fullPowerAfterMaxAnim;

    // Update is called once per frame
    public override void Update()
    {
        base.Update();

        // Each block below runs only while its visibility check or flag is set, so finished
        // animations are not advanced.
        if (_levelStartText.Visible)
        {
            _levelStartScaleAnimation.Update(Time.deltaTime);
            _levelStartText.Scale = _levelStartScaleAnimation.Value;

            _levelStartAlphaAnimation.Update(Time.deltaTime);
            _levelStartText.SetAlpha(_levelStartAlphaAnimation.Value);
        
            _levelTextPosAnimation.Update(Time.deltaTime);
            _levelText.Position.y = _levelTextPosAnimation.Value;
        }

        if (_shuffleText.Visible)
        {
            _shuffleScaleAnimation.Update(Time.deltaTime);
            _shuffleText.Scale = _shuffleScaleAnimation.Value;

            _shuffleAlphaAnimation.Update(Time.deltaTime);
            _shuffleText.SetAlpha(_shuffleAlphaAnimation.Value);
        }

        if (_powerAnimGo)
        {
            float lastValue = _powerLineAnim.Value;
            _powerLineAnim.Update(Time.deltaTime);
            _powerLine.Position.x = _powerLineAnim.Value;
            // The motor turns by as many degrees as the line moved in pixels this frame. It spins
            // one way as the bar moves right and the other way as it moves left.
            _powerMotor.Rotate += _powerLineAnim.Value - lastValue;

            // Brought back into range by subtracting 360 once the angle reaches 360.
            _powerMotor.Rotate = _powerMotor.Rotate >= 360 ? _powerMotor.Rotate - 360 : _powerMotor.Rotate;
        }

        if (_isTotemAnimation)
        {
            _totemAnimCurr.Update(Time.deltaTime);

            // The totem moves only along x; y stays at 300.
            _cubeTotem.Position.x = _totemAnimCurr.Value;
        }
    }
}
