/*
 * Tutorial panel that slides in from the right edge and shows one of four pages cut from a single
 * texture. Start hides the panel and builds controls only when the tutorial is active. Otherwise
 * _title is never created, and the SetViewFor methods must not be called. Pages are 600x440 cells
 * stacked vertically, and the English ones sit in the next 600-pixel column. The page rects are
 * converted once to normalized coordinates, so each SetViewFor method only swaps the title's
 * source rect and sets the panel's y.
 */
using UnityEngine;
using IxroNia;
using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;

public class TutorialPanel : UIPanel
{
	private bool _tutIsActive;

	public Texture2D ButtonsTexture;
	public LevelController LevelController;

	private UIRenderable _title;
	private UIClickable _closeBtn;
	private EaseAnimations _animShow;
	private EaseAnimations _animHide;

	private Rect _tutIntroRect = new Rect(0f,0f,600f,440f);
	private Rect _tutFirstCollRect = new Rect(0f,440f,600f,440f);
	private Rect _tutGoldIncomeRect = new Rect(0f,880f,600f,440f);
	private Rect _tutFirstBotRect = new Rect(0f,1320f,600f,440f);

	public TutorialPanel () : base(9000)
	{ }
	
	void Start () {
		Init (100);
		
		Self.Position = new Vector2 (DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2f);
		Self.Scale = 1f;
			
		SetVisible (false);

		InitTutResources ();
		InitControls ();
	}

	private void InitTutResources()
	{
		_tutIsActive = QuadLife.IsTutorialActive ();
	}

	private void InitControls()
	{
		if(!_tutIsActive) {
			return;
		}

		// The show animation moves x from the right screen edge to the horizontally centred
		// position in 0.3 seconds. The hide animation moves it back in 0.2 seconds.
		_animShow = new EaseAnimations (EaseAnimationTypes.EaseOutBack, DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2f, 0.3f);
		_animHide = new EaseAnimations (EaseAnimationTypes.EaseOutBack, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2f, DisplayHelper.WorkingScreenSize.x, 0.2f);
		EnableShowPositionXAnimation (_animShow, _animHide, true);

		_title = new UIRenderable ();
		// The title takes its size from the intro cell here. All pages share that size, so later
		// source swaps need no resize.
		_title.SetTexture ("Textures/tutRecources", _tutIntroRect, Vector2.zero);
		_title.Position = new Vector2 ((Self.Size.x - _title.Size.x) / 2f, 80);

		AddControl (_title);

		// The column shift comes after the title has been given the intro rect. The title keeps
		// the first column's intro image until one of the SetViewFor methods is called.
		if(QuadLife.Language == GameLanguages.English) {
			_tutIntroRect.x += 600;
			_tutFirstCollRect.x += 600;
			_tutGoldIncomeRect.x += 600;
			_tutFirstBotRect.x += 600;
		}

		// GenerateTextureRect also overwrites the title's _sourceForSizeRect, but the title's Size
		// is not changed, because only SetTextureRect sets Size.
		_tutIntroRect = _title.GenerateTextureRect (_tutIntroRect);
		_tutFirstCollRect = _title.GenerateTextureRect (_tutFirstCollRect);
		_tutGoldIncomeRect = _title.GenerateTextureRect (_tutGoldIncomeRect);
		_tutFirstBotRect = _title.GenerateTextureRect (_tutFirstBotRect);

		_closeBtn = new UIClickable (ButtonsTexture, new Rect (0f, 0f, 100f, 100f), CloseLogic);
		_closeBtn.SetHoverRect (new Rect (0f, 100f, 100f, 100f));
		_closeBtn.Position = new Vector2 (612, 426);
		AddControl (_closeBtn);
	}

	public void SetViewForInter()
	{
		Self.Position.y = (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2f;

		_title.SetSourceRect (_tutIntroRect);
	}

	public void SetViewForFirstCollected()
	{
		Self.Position.y = (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2f;
		
		_title.SetSourceRect (_tutFirstCollRect);
	}

	/// <summary>
	/// The later pages put the panel at fixed heights of 700 and 620 instead of centring it
	/// vertically.
	/// </summary>
	public void SetViewForGoldIncome()
	{
		Self.Position.y = 700;

		_title.SetSourceRect (_tutGoldIncomeRect);
	}

	public void SetViewForFirstBot()
	{
		Self.Position.y = 620;
		
		_title.SetSourceRect (_tutFirstBotRect);
	}

	private void CloseLogic()
	{
		LevelController.CloseTutorialPanel ();
	}
	
	public override void Update ()
	{			
		base.Update ();
	}
}
