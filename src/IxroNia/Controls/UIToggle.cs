/*
 * Two-state button showing the on or off region of its texture. Switching regions goes through
 * SetTextureRect, which the clickable base treats as a new normal region. The separately set hover
 * region stays the same in both states.
 */
using System;
using UnityEngine;

using IxroNia.Helpers;

namespace IxroNia.Controls
{
	public class UIToggle : UIClickable
	{
		private Rect _textureOn;
		private Rect _textureOff;
		public bool Status { get; private set; }

		public UIToggle (Texture2D texture, bool status, Rect textureOn, Rect textureOff, Action onClick) : base (texture, textureOn, onClick)
		{
			_textureOn = textureOn;
			_textureOff = textureOff;

			SetTexture (texture, textureOn, Vector2.zero);

			// The base constructor has already shown the on region, so this call picks the region
			// that matches the requested status.
			SetStatus (status);
		}

		public UIToggle (string textureAsset, bool status, Rect textureOn, Rect textureOff, Action onClick) : this (ImageHelper.LoadTexture (textureAsset), status, textureOn, textureOff, onClick)
		{ }

		private void CheckStatusTexture()
		{
			Rect statusRect = Status ? _textureOn : _textureOff;
			SetTextureRect (statusRect, Vector2.zero);
		}

		protected override void OnClick ()
		{
			// The status flips before the base click runs, so the callback reads the new Status.
			SetStatus (!Status);

			base.OnClick ();
		}

		public void SetStatus(bool status)
		{
			Status = status;
			CheckStatusTexture ();
		}

		public void Toggle()
		{
			SetStatus (!Status);
		}

		public override void Update (float deltaTime)
		{			
			base.Update (deltaTime);
		}
	}
}
