/*
 * Treats Position as raw pixels with y measured up from the screen bottom, skipping ScreenScale,
 * Scale and parent offsets.
 */
using UnityEngine;

namespace IxroNia.Controls
{
	public class UIRenderableScreen : UIRenderable
	{
		public UIRenderableScreen () : base()
		{ }

		protected override Vector2 GetRealPosition ()
		{
			return new Vector2(Position.x, Screen.height - Position.y);
		}
	}
}
