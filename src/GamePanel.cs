/*
 * Pause menu for a running level. It starts hidden just past the right edge of the working screen
 * and slides in to the centre with a fade when shown. It offers exit, restart and resume buttons.
 * Each button handler forwards straight to LevelController, so the panel holds no game state of
 * its own. Start calls Init before InitControls, and the layout and slide animation both read
 * Self.Size.
 */
using UnityEngine;
using IxroNia;
using IxroNia.UIObjects;
using IxroNia.Controls;
using IxroNia.Animations;
using IxroNia.Helpers;

public class GamePanel : UIPanel
{
    public LevelController LevelController;

    public Texture2D ButtonsTexture;
    public Texture2D PanelsTexture;

    public GUISkin TextSkin;

    private UIRenderable _title;
    private UIClickable _restartBtn;
    private UIClickable _resumeBtn;
    private UIClickable _exitBtn;

    private UIText _levelText;

    public GamePanel()
        : base(9000)
    {
    }

    // Use this for initialization
    void Start()
    {
        Init(1000);

        SetVisible(false);
        // Parked off-screen to the right, at the x where the slide-in starts, and centred
        // vertically.
        Self.Position = new Vector2(DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2);

        InitControls();
    }
    private void InitControls()
    {
        // Showing slides x from the screen's right edge to the centred x, (screen width - panel
        // width) / 2, over 0.5 s. Hiding slides it back in 0.2 s, with the same values reversed.
        EnableShowPositionXAnimation(
                new EaseAnimations(EaseAnimationTypes.EaseOutBack, DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.x-Self.Size.x)/2, 0.5f),
                new EaseAnimations(EaseAnimationTypes.EaseNo, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, DisplayHelper.WorkingScreenSize.x, 0.2f),
                true
            );
        // Alpha rises from 0.2 to 1 while showing and drops back to 0.2 while hiding.
        EnableShowAlphaAnimation(
                new EaseAnimations(EaseAnimationTypes.EaseOut, 0.2f, 1.0f, 0.5f),
                new EaseAnimations(EaseAnimationTypes.EaseOut, 1.0f, 0.2f, 0.2f),
                false
            );

        _title = new UIRenderable();
        // The two title strips are 564 wide and lie side by side. Non-Russian uses the one at x
        // 564, Russian the one at x 0, both from the row at y 0.
        _title.SetTexture(PanelsTexture, new Rect(QuadLife.Language != GameLanguages.Russian ? 564 : 0, 0, 564, 90), Vector2.zero);
        _title.Position = new Vector2((Self.Size.x - _title.Size.x) / 2, 80);
        AddControl(_title);

        _levelText = new UIText(TextSkin, "Centered", new Vector2(560, 60));
        _levelText.Position = new Vector2((Self.Size.x - _levelText.Size.x) / 2, 240);
        // Built from the current level. For example, area 2 and number 5 give "Level 2-5".
        _levelText.Text = string.Format("{0} {1}-{2}", QuadLife.Language != GameLanguages.Russian ? "Level" : "Уровень", QuadLife.PlayerData.CurrentLevel.Area,
            QuadLife.PlayerData.CurrentLevel.Number);
        AddControl(_levelText);

        _exitBtn = new UIClickable(ButtonsTexture, new Rect(200, 0, 100, 100), ToMenu);
        // Each hover image sits in the 100-pixel row just under its normal image in
        // ButtonsTexture.
        _exitBtn.SetHoverRect(new Rect(200, 100, 100, 100));
        _exitBtn.Position = new Vector2(104, 788);
        AddControl(_exitBtn);

        _restartBtn = new UIClickable(ButtonsTexture, new Rect(100, 0, 100, 100), RestartLevel);
        _restartBtn.SetHoverRect(new Rect(100, 100, 100, 100));
        _restartBtn.Position = new Vector2(290, 788);
        AddControl(_restartBtn);

        _resumeBtn = new UIClickable(ButtonsTexture, new Rect(0, 0, 100, 100), Resume);
        _resumeBtn.SetHoverRect(new Rect(0, 100, 100, 100));
        _resumeBtn.Position = new Vector2(474, 788);
        AddControl(_resumeBtn);
    }

    private void Resume()
    {
        // Pairs with LevelPanel.ShowMenu, which passes true where this passes false.
        LevelController.OnPause(false, true);
    }
    private void ToMenu()
    {
        LevelController.ToMenu();
    }
    private void RestartLevel()
    {
        LevelController.RestartLevel();
    }
    // Update is called once per frame
    public override void Update()
    {
        // Adds nothing to the base per-frame update.
        base.Update();
    }
}
