/*
 * Builds the options screen that slides in from the right edge and lets the player switch between
 * Russian and English, toggle sound and ask for a progress reset. Start runs Init, builds every
 * control, then parks the panel off-screen at x equal to the working screen width. Each click
 * handler writes the new setting through QuadLife and then repaints the affected controls,
 * choosing texture rects from the current QuadLife.Language. Close, language change and reset are
 * reported to the owner through callbacks given to InitEvents, and the owner calls ProgressReseted
 * to remove the reset button.
 */
using System;
using UnityEngine;
using IxroNia;
using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;

public class OptionsPanel : UIPanel
{
	public Texture2D ButtonsTexture;
	public Texture2D OptionButtonsTexture;
	public GUISkin Skin;

	private UIRenderable _title;
	private UIClickable _closeBtn;
	private UIClickable _lngRusBtn;
	private UIClickable _lngEngBtn;
	private UIClickable _sndBtn;
	private bool _sndEnabled;
	private UIClickable _resetBtn;

	/// <summary>
	/// Source rects in OptionButtonsTexture, one per language and on/off state; only the two title
	/// rects are rewritten later, in InitControls.
	/// </summary>
	private Rect _titleRuRect = new Rect(296, 0, 430, 88);
	private Rect _titleEnRect = new Rect(296, 84, 430, 88);
	private Rect _lngRusOnRect = new Rect(0, 0, 200, 64);
	private Rect _lngRusOffRect = new Rect(0, 64, 200, 64);
	private Rect _lngEngOnRect = new Rect(0, 128, 200, 64);
	private Rect _lngEngOffRect = new Rect(0, 192, 200, 64);
	private Rect _sndRusOnRect = new Rect(0, 324, 200, 64);
	private Rect _sndRusOffRect = new Rect(0, 256, 200, 64);
	private Rect _sndEngOnRect = new Rect(215, 324, 200, 64);
	private Rect _sndEngOffRect = new Rect(215, 256, 200, 64);
	private Rect _resetRusOnRect = new Rect(449, 244, 360, 74);
	private Rect _resetRusOffRect = new Rect(832, 244, 360, 74);
	private Rect _resetEngOnRect = new Rect(449, 319, 360, 74);
	private Rect _resetEngOffRect = new Rect(832, 319, 360, 74);

	private Action _closeFn;
	private Action _languageChanged;
	private Action _gameReset;

	public OptionsPanel() : base(9000)
	{
	}

	private void Start()
	{
		Init(5000);

		InitControls();

		// Parks the panel just past the right edge, which is also where the show animation starts
		// its x value.
		Self.Position.x = DisplayHelper.WorkingScreenSize.x;
		Self.Position.y = 0;
	}

	private void InitControls()
	{
		// Show eases x from the screen width to 0 over 0.35 s; hide moves it from 0 back to the
		// screen width over 0.2 s.
		EnableShowPositionXAnimation(new EaseAnimations(EaseAnimationTypes.EaseOut, DisplayHelper.WorkingScreenSize.x, 0, 0.35f),
			new EaseAnimations(EaseAnimationTypes.EaseNo, 0, DisplayHelper.WorkingScreenSize.x, 0.2f), true);

		_title = new UIRenderable();
		_title.SetTexture(OptionButtonsTexture, _titleRuRect, Vector2.zero);
		// (width - title width) / 2 centres the title; with a working width of 1080 and the
		// 430-wide title it lands at x 325.
		_title.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - _title.Size.x)/2, 72);
		AddControl(_title);

		// Both title rects go through GenerateTextureRect once, after the texture is set, and
		// those results are what UpdateByLanguage passes to SetSourceRect; the button rects stay
		// in the form given to SetTextureRect.
		_titleRuRect = _title.GenerateTextureRect(_titleRuRect);
		_titleEnRect = _title.GenerateTextureRect(_titleEnRect);

		_closeBtn = new UIClickable(ButtonsTexture, new Rect(200, 0, 100, 100), OnClose);
		// Centred horizontally, with its bottom edge 50 px above the bottom of the working screen.
		_closeBtn.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - _closeBtn.Size.x)/2, DisplayHelper.WorkingScreenSize.y - _closeBtn.Size.y - 50);
		_closeBtn.SetHoverRect(new Rect(200, 100, 100, 100));
		AddControl(_closeBtn);

		_lngRusBtn = new UIClickable(OptionButtonsTexture, _lngRusOnRect, SetRussian);
		_lngRusBtn.Position = new Vector2(100, 470);
		AddControl(_lngRusBtn);

		_lngEngBtn = new UIClickable(OptionButtonsTexture, _lngEngOnRect, SetEnglish);
		_lngEngBtn.Position = new Vector2(100, 550);
		AddControl(_lngEngBtn);

		// Runs only after both language buttons exist, because it updates both.
		UpdateLanguageButtons();

		// Seeded from the stored setting before UpdateByLanguage uses it to choose the sound rect.
		_sndEnabled = QuadLife.SoundEnabled;
		// The Russian "on" rect is only a starting picture; UpdateByLanguage at the end of this
		// method replaces it with the rect for the real language and state.
		_sndBtn = new UIClickable(OptionButtonsTexture, _sndRusOnRect, SoundChanged);
		_sndBtn.Position = new Vector2(100, 300);
		AddControl(_sndBtn);

		_resetBtn = new UIClickable(OptionButtonsTexture, _resetRusOnRect, ResetClicked);
		_resetBtn.SetHoverRect(_resetRusOffRect);
		_resetBtn.Position = new Vector2(100, 750);
		AddControl(_resetBtn);



		// Needs the title, sound and reset controls to exist, so it stays last.
		UpdateByLanguage();
	}

	/// <summary>
	/// Callbacks are only stored here; they are invoked later from the click handlers.
	/// </summary>
	public void InitEvents(Action closeFn, Action languageChanged, Action gameReset)
	{
		_closeFn = closeFn;
		_languageChanged = languageChanged;
		_gameReset = gameReset;
	}

	/// <summary>
	/// Does nothing when no close callback has been set.
	/// </summary>
	public void OnClose()
	{
		if (_closeFn != null)
			_closeFn();
	}

	/// <summary>
	/// Stores the language first, so both repaint methods read the new QuadLife.Language before the
	/// owner is notified.
	/// </summary>
	private void SetRussian()
	{
		QuadLife.SetLanguage(GameLanguages.Russian);
		UpdateLanguageButtons();
		UpdateByLanguage();

		_languageChanged();
	}

	private void SetEnglish()
	{
		QuadLife.SetLanguage(GameLanguages.English);
		UpdateLanguageButtons();
		UpdateByLanguage();

		_languageChanged();
	}

	/// <summary>
	/// The current language's button shows its "on" rect, uses the same rect on hover and is
	/// disabled, so it can't be clicked again; the other shows "off" and stays clickable. Any other
	/// language leaves both buttons unchanged.
	/// </summary>
	private void UpdateLanguageButtons()
	{
		if (QuadLife.Language == GameLanguages.Russian)
		{
			_lngRusBtn.SetTextureRect(_lngRusOnRect, Vector2.zero);
			_lngRusBtn.SetHoverRect(_lngRusOnRect);
			_lngRusBtn.Enabled = false;

			_lngEngBtn.SetTextureRect(_lngEngOffRect, Vector2.zero);
			_lngEngBtn.SetHoverRect(_lngEngOffRect);
			_lngEngBtn.Enabled = true;
		}
		else if (QuadLife.Language == GameLanguages.English)
		{
			_lngRusBtn.SetTextureRect(_lngRusOffRect, Vector2.zero);
			_lngRusBtn.SetHoverRect(_lngRusOffRect);
			_lngRusBtn.Enabled = true;

			_lngEngBtn.SetTextureRect(_lngEngOnRect, Vector2.zero);
			_lngEngBtn.SetHoverRect(_lngEngOnRect);
			_lngEngBtn.Enabled = false;
		}
	}

	/// <summary>
	/// Flips the local flag, stores it through QuadLife.SetSound, then repaints the button for the
	/// current language with hover matching the normal rect.
	/// </summary>
	private void SoundChanged()
	{
		_sndEnabled = !_sndEnabled;
		QuadLife.SetSound(_sndEnabled);

		if (QuadLife.Language == GameLanguages.Russian)
		{
			_sndBtn.SetTextureRect(_sndEnabled ? _sndRusOnRect : _sndRusOffRect);
			_sndBtn.SetHoverRect(_sndEnabled ? _sndRusOnRect : _sndRusOffRect);
		}
		else if (QuadLife.Language == GameLanguages.English)
		{
			_sndBtn.SetTextureRect(_sndEnabled ? _sndEngOnRect : _sndEngOffRect);
			_sndBtn.SetHoverRect(_sndEnabled ? _sndEngOnRect : _sndEngOffRect);
		}
	}

	private void ResetClicked()
	{
		_gameReset();
	}

	/// <summary>
	/// Hides and disables the reset button; nothing in this class shows it again.
	/// </summary>
	public void ProgressReseted()
	{
		_resetBtn.Enabled = false;
		_resetBtn.Visible = false;
	}

	/// <summary>
	/// Swaps the title, sound and reset graphics to the current language; the sound rect also
	/// depends on _sndEnabled. A language other than the two handled leaves everything as it was.
	/// </summary>
	private void UpdateByLanguage()
	{
		if (QuadLife.Language == GameLanguages.Russian)
		{
			_title.SetSourceRect(_titleRuRect);

			_sndBtn.SetTextureRect(_sndEnabled ? _sndRusOnRect : _sndRusOffRect);
			_sndBtn.SetHoverRect(_sndEnabled ? _sndRusOnRect : _sndRusOffRect);

			_resetBtn.SetTextureRect(_resetRusOnRect);
			_resetBtn.SetHoverRect(_resetRusOffRect);
		}
		else if (QuadLife.Language == GameLanguages.English)
		{
			_title.SetSourceRect(_titleEnRect);

			_sndBtn.SetTextureRect(_sndEnabled ? _sndEngOnRect : _sndEngOffRect);
			_sndBtn.SetHoverRect(_sndEnabled ? _sndEngOnRect : _sndEngOffRect);

			_resetBtn.SetTextureRect(_resetEngOnRect);
			_resetBtn.SetHoverRect(_resetEngOffRect);
		}
	}

	public override void Update()
	{
		base.Update();
	}
}
