/*
 * Base for immediate-mode GUI elements: a texture region drawn into a screen rectangle with scale,
 * rotation, alpha and an optional parent. Position and Size are in working-screen units. Update
 * turns them into pixels using ScreenScale, the parent's scale and the parent's position, stores
 * the result in DestRect and the rotation pivot, and combines alpha with the parent's. Texture
 * regions are given in pixels from the top-left and stored normalized with y flipped for
 * DrawTextureWithTexCoords. Update must run before Draw and before InRange, since both read
 * DestRect.
 */
using UnityEngine;

using IxroNia.Helpers;

namespace IxroNia.Controls
{
	public class UIRenderable
	{
		protected Rect DestRect;
		protected Texture2D GuiTexture;
		private Rect _sourceRect;

		public int Depth { get; private set; }
		public Vector2 Size { get; private set; }
		public bool Visible;
		public Vector2 Position;
		public float Rotate;
		public float Alpha = 1f;
		public Color Color = Color.white;
		public bool Enabled;
		public float Scale = 1f;
		protected UIRenderable Parent { get; private set; }

		public UIRenderable ()
		{
			Visible = true;
			Enabled = true;
			Position = new Vector2 (0f, 0f);
			Size = new Vector2 (0f, 0f);
			Parent = null;
			Depth = 9000;
		}

		public void SetTexture(Texture2D texture, Rect textureRect, Vector2 size = default(Vector2))
		{
			GuiTexture = texture;
			SetTextureRect (textureRect, size);
		}

		public void SetTexture(string assetTexture, Rect textureRect, Vector2 size = default(Vector2))
		{
			Texture2D tex;
			ImageHelper.LoadTexture (assetTexture, out tex);
			
			SetTexture (tex, textureRect, size);
		}

		public virtual void SetTextureRect(Rect textureRect, Vector2 size)
		{
			_sourceRect = GenerateTextureRect (textureRect);

			// A zero size means the pixel size of the region. That value comes from
			// _sourceForSizeRect, which the GenerateTextureRect call above has just set.
			Size = size == Vector2.zero ?  new Vector2(_sourceForSizeRect.width, _sourceForSizeRect.height) : size;
		}

		public void SetTextureRect(Rect textureRect)
		{
			SetTextureRect (textureRect, Vector2.zero);
		}

		private Rect _sourceForSizeRect;
		public Vector2 _pivot;
		/// <summary>
		/// Needs GuiTexture to be set. An all-zero rect selects the whole texture. For example, on
		/// a 512x256 texture, (0,160,320,80) gets y = 256-(160+80) = 16 and becomes (0, 0.0625,
		/// 0.625, 0.3125). Every call also overwrites _sourceForSizeRect.
		/// </summary>
		public Rect GenerateTextureRect(Rect textureRect)
		{
			Rect r = textureRect.x == 0.0f && textureRect.width == 0.0f && textureRect.y == 0.0f && textureRect.height == 0.0f ? 
				new Rect(0f,0f,GuiTexture.width, GuiTexture.height) : 
					textureRect;

			_sourceForSizeRect = r;

			r.y = GuiTexture.height - (r.y + r.height);
			
			r = new Rect(r.x / GuiTexture.width, r.y / GuiTexture.height, r.width / GuiTexture.width, r.height / GuiTexture.height);

			return r;
		}

		public void SetSourceRect(Rect sourceRect)
		{
			_sourceRect = sourceRect;
		}

		public virtual void SetDepth(int depth)
		{
			Depth = depth;
		}

		public void SetSize(Vector2 size)
		{
			Size = size;
		}

		public void SetAlpha(float alpha)
		{
			Alpha = alpha;
		}

		public void SetParent(UIRenderable parent)
		{
			Parent = parent;
		}

		public void SetCenteredPosition()
		{
			Position = new Vector2 ((DisplayHelper.WorkingScreenSize.x - Size.x) / 2f, (DisplayHelper.WorkingScreenSize.y - Size.y) / 2f);
		}

		protected virtual Vector2 GetRealPosition()
		{
			float realX = Position.x * QuadLife.GameLife.ScreenScale;
			float realY = Position.y * QuadLife.GameLife.ScreenScale;

			float finalScale = Scale;
			float parentScale = 1f;

			if(Parent != null) {
				parentScale = Parent.Scale;
				finalScale *= parentScale;
			}

			// Scaling is centred on the element. For example, with Size 100 and a final scale of
			// 0.5, the offset is 25, so a 50-unit-wide image is drawn 25 units in from Position.
			// The parent's scale also multiplies this element's position.
			if(finalScale < 1f || finalScale > 1f) {
				float offsetScaleX = (Size.x - Size.x * finalScale) / 2;
				float offsetScaleY = (Size.y - Size.y * finalScale) / 2;

				realX = (Position.x + offsetScaleX) * parentScale * QuadLife.GameLife.ScreenScale;
				realY = (Position.y + offsetScaleY) * parentScale * QuadLife.GameLife.ScreenScale;
			}

			// Recursion adds each ancestor's pixel position, so children are placed relative to
			// their parent's top-left.
			if (Parent != null) {
				Vector2 parentPosition = Parent.GetRealPosition();
				realX += parentPosition.x;
				realY += parentPosition.y;
			}
			
			return new Vector2(realX, realY);
		}
		
		private Vector2 GetRealSize()
		{
			float finalScale = Scale;

			if (Parent != null) {
				finalScale *= Parent.Scale;
			}

			return new Vector2 (Size.x * finalScale * QuadLife.GameLife.ScreenScale, Size.y * finalScale * QuadLife.GameLife.ScreenScale);
		}

		public Rect GetRealScreenRect()
		{
			Vector2 realPos = GetRealPosition();
			Vector2 size = GetRealSize();
			
			return new Rect (realPos.x, realPos.y, size.x, size.y);
		}

		/// <summary>
		/// Edges are inclusive and z is ignored. coord must already be in the same pixel space as
		/// DestRect.
		/// </summary>
		public bool InRange(Vector3 coord)
		{
			var tex = DestRect;

			if(coord.x >= tex.x && coord.x <= tex.xMax &&
			   coord.y >= tex.y && coord.y <= tex.yMax) {
				return true;
			}

			return false;
		}

		public virtual void Update(float deltaTime)
		{			
			DestRect = GetRealScreenRect ();
			_pivot = new Vector2(DestRect.x + DestRect.width / 2f, DestRect.y + DestRect.height / 2f);

			float parentAlpha = 1f;

			if (Parent != null) {
				// Only the parent's own Alpha is used, not the value it has already combined with
				// its own parent.
				parentAlpha = Parent.Alpha;
			}

			Color.a = Alpha * parentAlpha;
		}

		public virtual void Draw()
		{
			if (!Visible) {
				return;
			}

			GUI.depth = Depth;
			GUI.color = Color;

			Matrix4x4 oldMatrix = GUI.matrix;
			// RotateAroundPivot changes GUI.matrix for everything drawn after it. Restoring the
			// saved matrix keeps the rotation from spreading to later elements.
			GUIUtility.RotateAroundPivot (Rotate, _pivot);

			GUI.DrawTextureWithTexCoords (DestRect, GuiTexture, _sourceRect, true);

			GUI.matrix = oldMatrix;
		}
	}
}
