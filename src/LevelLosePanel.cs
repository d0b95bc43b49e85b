/*
 * Level-lost panel. It is centred on the working screen, starts hidden at scale 0.4, and grows to
 * full size with a fade when shown. Its restart and exit buttons reuse GamePanel's texture areas
 * and positions and forward to LevelController. It has no resume option.
 */
using UnityEngine;
using IxroNia;
using IxroNia.UIObjects;
using IxroNia.Controls;
using IxroNia.Animations;
using IxroNia.Helpers;

public class LevelLosePanel : UIPanel
{
    public LevelController LevelController;

    public Texture2D ButtonsTexture;
    public Texture2D PanelsTexture;

    private UIRenderable _title;
    private UIClickable _restartBtn;
    private UIClickable _exitBtn;
    public LevelLosePanel()
        : base(9000)
    {
    }

    // Use this for initialization
    void Start()
    {
        Init(1000);

        SetVisible(false);
        Self.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2);
        // Matches the start value of the scale animation, so the first show does not jump in size.
        Self.Scale = 0.4f;

        InitControls();
    }
    private void InitControls()
    {
        // Scale grows from 0.4 to 1 and shrinks back, both with EaseOutBack over 0.5 s.
        EnableShowScaleAnimation(
                new EaseAnimations(EaseAnimationTypes.EaseOutBack, 0.4f, 1.0f, 0.5f),
                new EaseAnimations(EaseAnimationTypes.EaseOutBack, 1.0f, 0.4f, 0.5f),
                true
            );
        EnableShowAlphaAnimation(
                new EaseAnimations(EaseAnimationTypes.EaseOut, 0.2f, 1.0f, 0.5f),
                new EaseAnimations(EaseAnimationTypes.EaseOut, 1.0f, 0.2f, 0.5f),
                false
            );

        _title = new UIRenderable();
        // Uses the same 564-wide language strips as the pause title, but from the row at y 180.
        _title.SetTexture(PanelsTexture, new Rect(QuadLife.Language != GameLanguages.Russian ? 564 : 0, 180, 564, 90), Vector2.zero);
        _title.Position = new Vector2((Self.Size.x - _title.Size.x) / 2, 80);
        AddControl(_title);

        _restartBtn = new UIClickable(ButtonsTexture, new Rect(100, 0, 100, 100), RestartLevel);
        _restartBtn.SetHoverRect(new Rect(100, 100, 100, 100));
        _restartBtn.Position = new Vector2(290, 788);
        AddControl(_restartBtn);

        // Hover images sit in the row under the normal ones, as in the pause panel.
        _exitBtn = new UIClickable(ButtonsTexture, new Rect(200, 0, 100, 100), ToMenu);
        _exitBtn.SetHoverRect(new Rect(200, 100, 100, 100));
        _exitBtn.Position = new Vector2(104, 788);
        AddControl(_exitBtn);
    }

    private void RestartLevel()
    {
        LevelController.RestartLevel();
    }
    private void ToMenu()
    {
        LevelController.ToMenu();
    }
    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }
}
