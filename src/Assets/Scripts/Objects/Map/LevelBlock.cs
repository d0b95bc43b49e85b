/*
 * Builds one clickable level marker on a map panel. The texture region depends on how the level
 * compares with the player's MaxLevel, and the sheet has 100×100 cells in columns at x 0, 100 and
 * 200, with row y 100 holding hover images. Levels below the maximum use column 0 and do not
 * change on hover. The level equal to the maximum uses column 100 with a hover image, is flagged
 * as current, and gets a 110×110 animation sprite added to the panel before the button. Levels
 * above use column 200. Clicks forward the stored level to the constructor's callback. UpdateAnim
 * needs _anim, which only the current-level block creates.
 */
using System;
using UnityEngine;
using IxroNia.Controls;


namespace Assets.Scripts.Objects.Map
{
    public class LevelBlock
    {
        public bool IsCurrentLevel { get; private set; }
        private UIClickable _button;
        private MapPanel _panel;
        private Action<QuadLevel> _onClick;
        private QuadLevel _level;
        private UIRenderable _anim; 
        private float _angle;

        public LevelBlock(Texture2D texture, Texture2D animTex, MapPanel panel, QuadLevel level, Vector2 position, Action<QuadLevel> onClick)
        {
            IsCurrentLevel = false;
            _panel = panel;
            _level = level;
            _onClick = onClick;

            var blockSize = new Vector2(100f, 100f);
            Rect rect = new Rect(0f, 0f, blockSize.x, blockSize.y);
            // These defaults remain only if none of LessThan, Equals or MoreThan holds for the
            // level.
            Rect hoverRect = new Rect(0f, 100f, blockSize.x, blockSize.y);

            if (level.LessThan(QuadLife.PlayerData.MaxLevel))
            {
                rect = new Rect(0f, 0f, blockSize.x, blockSize.y);
                hoverRect = new Rect(0f, 0f, blockSize.x, blockSize.y);
            } 
            else if (level.Equals(QuadLife.PlayerData.MaxLevel))
            {
                rect = new Rect(100f, 0f, blockSize.x, blockSize.y);
                hoverRect = new Rect(100f, 100f, blockSize.x, blockSize.y);
                IsCurrentLevel = true;
                _anim = new UIRenderable();
                _anim.SetTexture(animTex, new Rect(0f, 0f, 110f, 110f), new Vector2(110f, 110f));
            }
            else if (level.MoreThan(QuadLife.PlayerData.MaxLevel))
            {
                rect = new Rect(200f, 0f, blockSize.x, blockSize.y);
                hoverRect = new Rect(200f, 0f, blockSize.x, blockSize.y);
            }

            _button = new UIClickable(texture, rect, OnClick);
            // Centers the 100×100 button on the given point, e.g. position (300, 200) gives a
            // top-left corner of (250, 150).
            _button.Position = position - (blockSize / 2f);
            _button.SetHoverRect(hoverRect);

            if (_anim != null)
            {
                _anim.Position = _button.Position - new Vector2(6.2f, 3.9f);
                _panel.AddControl(_anim);
            }

            _panel.AddControl(_button);
        }

        private void OnClick()
        {
            _onClick(_level);
        }

        public void UpdateAnim(float delta)
        {
            // Turns at 220 degrees per second and drops to 0 on reaching 360, discarding the
            // overshoot: 350 + 0.1 × 220 = 372 becomes 0.
            _angle += delta * 220f;
            _angle = (_angle >= 360f) ? 0f : _angle;
            _anim.Rotate = _angle;
        }
    }
}
