/*
 * Draws a screen-space hit point bar over a bot: a black backing rectangle with one colored square
 * per remaining hit point. The constructor creates as many squares as the starting hp. Update
 * indexes _hpBlocks directly, so HitPoints must not exceed that number. Each frame the owner sets
 * BotPosition and HitPoints, Update resizes and places the parts, and Draw renders the backing and
 * the live squares.
 */
using UnityEngine;
using System.Collections.Generic;
using IxroNia.Controls;

/// <summary>
/// Класс управляет отображением HP на Боте.
/// </summary>
public class BotHitPointBar
{
    public Vector3 BotPosition;
    public int HitPoints;

    private Vector2 _realPosition;
    private int _hp;
    private Vector3 _posOffset;
    
    private UIRenderableScreen _whiteEmpty;
    private List<UIRenderableScreen> _hpBlocks;
    private float _blockWidth = 20f;
    private float _paddingSize = 2f;
    private float _totalWidth = 20f;

    public BotHitPointBar(int hp, Vector2 posOffset, Color color)
    {
        _hp = hp;
        _posOffset = new Vector3(posOffset.x, posOffset.y, 0f);
        _whiteEmpty = new UIRenderableScreen();
        _whiteEmpty.SetTexture("Textures/emptyWhite", new Rect(0f, 0f, 1f, 1f), Vector2.zero);
        // Width is one block per hit point plus padding on both sides and between blocks, e.g. 3
        // hp gives 3 × 20 + 4 × 2 = 68; height is 20 + 2 × 2 = 24.
        _totalWidth = hp * _blockWidth + (hp + 1) * _paddingSize;
        _whiteEmpty.Color = Color.black;
        _whiteEmpty.SetSize(new Vector2(_totalWidth, _blockWidth + _paddingSize * 2f));
        _whiteEmpty.SetDepth(6000);

        _hpBlocks = new List<UIRenderableScreen>();
        for (int i = 0; i < _hp; i++)
        {
            var block = new UIRenderableScreen();
            block.SetTexture("Textures/emptyWhite", new Rect(0f, 0f, 1f, 1f), Vector2.zero);
            block.SetSize(new Vector2(_blockWidth, _blockWidth));
            block.Color = color;
            block.SetDepth(_whiteEmpty.Depth - 1);
            
            _hpBlocks.Add(block);
        }
    }

    public void Update(float deltaTime)
    {
        _totalWidth = HitPoints * _blockWidth + (HitPoints + 1) * _paddingSize;
        _whiteEmpty.SetSize(new Vector2(_totalWidth, _blockWidth + _paddingSize * 2f));

        _realPosition = Camera.main.WorldToScreenPoint(BotPosition + _posOffset);
        // Shifts left by half the width, scaled by ScreenScale, so the bar centers on the
        // projected point.
        _realPosition.x -= (_totalWidth / 2f) * QuadLife.GameLife.ScreenScale;
        _whiteEmpty.Position = _realPosition;
        _whiteEmpty.Update(Time.deltaTime);

        float currXPos = _realPosition.x + _paddingSize * QuadLife.GameLife.ScreenScale;

        for (int i = 0; i < HitPoints; i++)
        {
            var block = _hpBlocks[i];
            block.Position = new Vector2(currXPos, _realPosition.y - _paddingSize * QuadLife.GameLife.ScreenScale);
            block.Update(Time.deltaTime);

            // Each square advances by its width plus one padding, scaled by ScreenScale.
            currXPos += (_blockWidth + _paddingSize) * QuadLife.GameLife.ScreenScale;
        }
    }

    public void Draw()
    {
        _whiteEmpty.Draw();

        for (int i = 0; i < HitPoints; i++)
        {
            _hpBlocks[i].Draw();
        }
    }
}
