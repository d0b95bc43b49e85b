/*
 * Confirmation dialog for a progress reset: it slides in from the right while fading in, shows a
 * title chosen by language and two buttons, and reports the choice through callbacks. Start runs
 * Init, places the panel off-screen to the right and vertically centred, hides it, and then builds
 * the controls, which read Self.Size for the slide target and for centring the title. Ok calls the
 * reset callback and Close the cancel callback, both set by InitEvents, and the owner calls
 * LanguageChanged to switch the title.
 */
using System;
using UnityEngine;
using IxroNia;
using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;

public class ResetSurePanel : UIPanel
{
	public Texture2D ButtonsTexture;

	private Action _onReset;
	private Action _closeSure;

	private UIRenderable _title;
	private UIClickable _closeBtn;
	private UIClickable _okBtn;

	private Rect _titleRusRect = new Rect(0, 322, 300, 78);
	private Rect _titleEngRect = new Rect(300, 322, 300, 78);

	public ResetSurePanel() : base(9000)
	{
	}

	private void Start()
	{
		Init(100);

		// y = (screen height - panel height) / 2 centres the panel vertically; x starts just past
		// the right edge.
		Self.Position = new Vector2(DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.y - Self.Size.y) / 2);
		Self.Scale = 1;

		// The dialog starts hidden until its owner shows it.
		SetVisible(false);

		InitControls();
	}

	private void InitControls()
	{
		// Show eases x with EaseOutBack from the screen width to the centred x (width - panel
		// width) / 2 over 0.3 s, and hide reverses it over 0.2 s; with a width of 720 and a
		// 600-wide panel the target is 60.
		EnableShowPositionXAnimation(new EaseAnimations(EaseAnimationTypes.EaseOutBack, DisplayHelper.WorkingScreenSize.x, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, 0.3f),
			new EaseAnimations(EaseAnimationTypes.EaseOutBack, (DisplayHelper.WorkingScreenSize.x - Self.Size.x) / 2, DisplayHelper.WorkingScreenSize.x, 0.2f), true);

		// Alpha rises from 0.2 to 1 over 0.3 s on show and drops back to 0.2 over 0.2 s on hide.
		EnableShowAlphaAnimation(new EaseAnimations(EaseAnimationTypes.EaseOut, 0.2f, 1f, 0.3f),
			new EaseAnimations(EaseAnimationTypes.EaseOut, 1f, 0.2f, 0.2f), false);

		_title = new UIRenderable();
		_title.SetTexture(ButtonsTexture, _titleRusRect, Vector2.zero);
		// Centred inside the panel's own width, 80 px from its top.
		_title.Position = new Vector2((Self.Size.x - _title.Size.x)/2, 80);
		AddControl(_title);

		// Both title rects go through GenerateTextureRect once, after the texture is set;
		// LanguageChanged uses these results.
		_titleRusRect = _title.GenerateTextureRect(_titleRusRect);
		_titleEngRect = _title.GenerateTextureRect(_titleEngRect);

		// The two 210-wide buttons sit side by side: Ok spans x 90 to 300 and Close 310 to 520,
		// leaving a 10 px gap.
		_closeBtn = new UIClickable(ButtonsTexture, new Rect(228, 0, 210, 80), CloseLogic);
		_closeBtn.SetHoverRect(new Rect(228, 82, 210, 80));
		_closeBtn.Position = new Vector2(310, 270);
		AddControl(_closeBtn);

		_okBtn = new UIClickable(ButtonsTexture, new Rect(0, 0, 210, 80), ResetGame);
		_okBtn.SetHoverRect(new Rect(0, 82, 210, 80));
		_okBtn.Position = new Vector2(90, 270);
		AddControl(_okBtn);

		// Sets the starting title for the current language.
		LanguageChanged();
	}

	public void InitEvents(Action onReset, Action closeSure)
	{
		_onReset = onReset;
		_closeSure = closeSure;
	}

	/// <summary>
	/// Russian picks the Russian title; any other language falls back to the English one.
	/// </summary>
	public void LanguageChanged()
	{
		_title.SetSourceRect(QuadLife.Language == GameLanguages.Russian ? _titleRusRect : _titleEngRect);
	}

	/// <summary>
	/// Both button handlers do nothing when their callback has not been set.
	/// </summary>
	private void ResetGame()
	{
		if (_onReset != null)
			_onReset();
	}

	private void CloseLogic()
	{
		if (_closeSure != null)
			_closeSure();
	}

	public override void Update()
	{
		base.Update();
	}
}
