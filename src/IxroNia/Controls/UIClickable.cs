/*
 * Button that shows either a normal or a hover region of its texture and invokes a callback when a
 * tap falls inside its screen rectangle. Both regions are kept already converted to normalized
 * texture coordinates, so a state change only swaps the source rect. Each Update first reverts to
 * normal and then reapplies hover if a hover gesture is inside. Hover therefore lasts only while
 * the pointer stays over the button.
 */
using System;
using UnityEngine;

using IxroNia.Helpers;

namespace IxroNia.Controls
{
	public class UIClickable : UIRenderable
	{
		private Rect _textureNormal;
		private Rect _textureHover;
		private Action _onClick;

		private Rect _textureNormalRect;
		private Rect _textureHoverRect;

		private bool _isNormalState;

		public UIClickable (Texture2D texture, Rect textureRect, Action onClick) : base()
		{
			Enabled = true;
			_onClick = onClick;

			_textureNormal = textureRect;
			// The hover region defaults to the normal one, so there is no visible hover change
			// until SetHoverRect is called.
			_textureHover = _textureNormal;
			_isNormalState = true;

			SetTexture (texture, textureRect, Vector2.zero);

			_textureNormalRect = GenerateTextureRect (_textureNormal);
			_textureHoverRect = GenerateTextureRect (_textureHover);
		}

		public UIClickable (string textureAsset, Rect textureRect, Action onClick) : this (ImageHelper.LoadTexture (textureAsset), textureRect, onClick)
		{ }

		/// <summary>
		/// Keeps the normal region in step with any texture-rect change. The constructor's
		/// SetTexture call and UIToggle's state switches both pass through here. The hover region
		/// is left untouched.
		/// </summary>
		public override void SetTextureRect (Rect textureRect, Vector2 size)
		{
			base.SetTextureRect (textureRect, size);

			_textureNormal = textureRect;
			_textureNormalRect = GenerateTextureRect (_textureNormal);
		}

		public void SetHoverRect(Rect rect)
		{
			_textureHover = rect;
			_textureHoverRect = GenerateTextureRect (_textureHover);
		}

		protected virtual void OnClick()
		{
			// Hover is applied before the callback runs, so the pressed look shows in the frame of
			// the click.
			SetHoverState ();
			_onClick ();
		}

		protected void SetNormalState()
		{
			_isNormalState = true;
			SetSourceRect (_textureNormalRect);
		}

		protected void SetHoverState()
		{
			if (!Enabled) {
				return;
			}

			_isNormalState = false;
			SetSourceRect (_textureHoverRect);
		}

		private void UpdateGestures(float deltaTime)
		{
			if (!_isNormalState) {
				SetNormalState ();
			}

			if (!Enabled) {
				return;
			}

			if (!Visible) {
				return;
			}

			// Input is ignored while the parent is hidden or disabled. InRange tests DestRect from
			// the previous Update, because base.Update runs after this method.
			if (Parent == null || (Parent.Visible && Parent.Enabled)) {
				GestTouch hover = GestHelpers.GetHover (false);

				if (hover != null && InRange(DisplayHelper.UnityToNormalCoord (hover.Position))) {
					SetHoverState ();
				}

				GestTouch tap = GestHelpers.GetTap (false);
				
				if(tap != null && InRange(DisplayHelper.UnityToNormalCoord (tap.Position))) {
					OnClick ();
				}
			}
		}

		public override void Update (float deltaTime)
		{	
			UpdateGestures (deltaTime);

			base.Update (deltaTime);
		}
	}
}
