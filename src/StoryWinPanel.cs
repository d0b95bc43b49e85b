/*
 * End-of-story panel with two text images that scroll up from below the screen and an exit button
 * that returns to the menu. Start places the panel and builds the controls. Each Update then moves
 * both images up 40 units per second until they settle at y 40 and 540. Both travel 1260 units,
 * from 1300 and from 1800, so each arrives after 31.5 seconds and their 500-unit gap is kept.
 */
using UnityEngine;

using IxroNia;
using IxroNia.UIObjects;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.Animations;

public class StoryWinPanel : UIPanel
{
	public Texture2D ButtonsTexture;
	public Texture2D EndObjects;

	private UIClickable _exitBtn;
	private UIRenderable _endText;
	private UIRenderable _endText2;
	private float _textPosY = 1300f;
	private float _text2PosY = 1800f;

	public StoryWinPanel () : base(9000)
	{ }

	void Start () {
		Init (1000);

		Self.Position = new Vector2(
			0f,
			0f);

		Self.Scale = 1f;
		
		InitControls();
	}

	private void InitControls()
	{
		_endText = new UIRenderable ();
		_endText.SetTexture (EndObjects, new Rect (0f, 0f, 320f, 80f), Vector2.zero);
		_endText.Position = new Vector2 ((DisplayHelper.WorkingScreenSize.x - _endText.Size.x) / 2f, _textPosY);
		AddControl (_endText);

		_endText2 = new UIRenderable ();
		_endText2.SetTexture (EndObjects, new Rect (0f, 160f, 320f, 80f), Vector2.zero);
		_endText2.Position = new Vector2 ((DisplayHelper.WorkingScreenSize.x - _endText.Size.x) / 2f, _text2PosY);
		AddControl (_endText2);

		_exitBtn = new UIClickable (ButtonsTexture, new Rect (200f, 0f, 100f, 100f), ToMenu);
		// The hover look is the 100-pixel cell directly below the normal one in the same column.
		_exitBtn.SetHoverRect (new Rect (200f, 100f, 100f, 100f));

		// Centred horizontally and kept 30 units above the bottom of the working screen.
		_exitBtn.Position = new Vector2 (
			(DisplayHelper.WorkingScreenSize.x - _exitBtn.Size.x) / 2f, 
			DisplayHelper.WorkingScreenSize.y - _exitBtn.Size.y - 30f);
		AddControl (_exitBtn);
	}

	private void ToMenu()
	{
		QuadLife.GoToMenu ();
	}
	
	public override void Update ()
	{			
		base.Update ();

		_textPosY -= Time.deltaTime * 40;
		// Clamping holds the image at its resting position once it has scrolled far enough.
		_textPosY = _textPosY <= 40 ? 40 : _textPosY;
		_endText.Position.y = _textPosY;

		_text2PosY -= Time.deltaTime * 40;
		_text2PosY = _text2PosY <= 540 ? 540 : _text2PosY;
		_endText2.Position.y = _text2PosY;
	}
}
