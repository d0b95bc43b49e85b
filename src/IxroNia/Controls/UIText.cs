/*
 * Draws a label in the rectangle computed by the base, using a private copy of a skin style so
 * that font size and colour changes stay local. Update derives the font size from the size read at
 * construction, so repeated updates do not compound the scale. Draw ignores Rotate and any
 * texture.
 */
using UnityEngine;

namespace IxroNia.Controls
{
	public class UIText : UIRenderable
	{
		public string Text { get; set; }
		public GUIStyle Style { get; private set; }
		private int _originalFontSize;
		
		public UIText (GUISkin skin, string customStyleName, Vector2 rectSize) : base ()
		{
			Text = string.Empty;
			Style = new GUIStyle (skin.FindStyle (customStyleName));
			_originalFontSize = Style.fontSize;

			SetSize (rectSize);
		}

		public void SetColor(Color color)
		{
			Style.normal.textColor = color;
		}

		public override void Update (float deltaTime)
		{
			base.Update (deltaTime);
            
			Style.fontSize = (int)(_originalFontSize * Scale * QuadLife.GameLife.ScreenScale);
		}

		public override void Draw ()
		{
			if (!Visible) {
				return;
			}

			GUI.depth = Depth;
			GUI.color = Color;

			GUI.Label(DestRect, Text, Style);
		}
	}
}
