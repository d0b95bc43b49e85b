/*
 * Shows an animated sprite that drifts inside a fixed screen area while it has time left, fading
 * in at the start and out near the end. AddTime starts or extends a showing, Update spends that
 * time while moving and fading the sprite, and Draw renders it only while time remains.
 */
using System;
using UnityEngine;
using IxroNia.Controls;

/// <summary>
/// Обьект, который случайно когда то пугает по карте
/// </summary>
public class ScaryObject
{
    #region Private Properties

    /// <summary>
    /// Remaining display time in seconds; zero or less means hidden, and the next AddTime then
    /// restarts the show.
    /// </summary>
    private float _totalTimeToScary;
    private float _colorAlpha = 1;
    private bool _scaryToShowing;
    private float _timeToShowing;
    /// <summary>
    /// Length in seconds of both the fade-in and the fade-out.
    /// </summary>
    private float _timeToHide = 1.5f;
    private int _depth = 1500;
    private UIAnimated _scary;
    private System.Random _rnd;
    private float _currentTimeMove;
    /// <summary>
    /// Used as bounds, not as a size: x is kept between x and width (55 to 550) and y between y and
    /// height (550 to 1070).
    /// </summary>
    private Rect _mapRect = new Rect(55, 550, 550, 1070);
    private Vector2 _dir = Vector2.zero;
    private float _dirForce = 1;
    private float _timeToMove = 3; 

    #endregion

    public ScaryObject(Texture2D tex)
    {
        this._scary = new UIAnimated(tex, new Vector2(280, 280), 0.03333333f, true, false);
        this._scary.Position = new Vector2(375, 890);
        this._rnd = new System.Random();
        this._scary.SetDepth(this._depth);
    }

    /// <summary>
    /// Добавляет время жизни обьекта на карте
    /// </summary>
    /// <param name="time"></param>
    public void AddTime(float time)
    {
        // Only a hidden object is moved back to the start position with a fresh fade-in; adding
        // time to a visible one just lengthens its stay.
        if (this._totalTimeToScary <= 0)
        {
            this._timeToShowing = 0;
            this._scaryToShowing = true;
            this._scary.Position = new Vector2(375, 890);
            this.InitNewDirection();
        }
        this._totalTimeToScary += time;
    }

    private void InitNewDirection(bool inversed = false)
    {
        // Each part is -100 to 99; if both are zero, Normalize gives a zero vector and the sprite
        // stays put until the next direction is picked.
        float x = this._rnd.Next(-100, 100);
        float y = this._rnd.Next(-100, 100);

        this._dir = new Vector2(x, y);
        this._dir.Normalize();

        this._dirForce = 4;

        this._currentTimeMove = 0;
    }

    public void Update(float deltaTime)
    {
        if (this._totalTimeToScary <= 0)
            return;

        this._totalTimeToScary -= deltaTime;

        _colorAlpha = 1;
        if (this._scaryToShowing && this._timeToShowing <= this._timeToHide)
        {
            this._timeToShowing += deltaTime;
            this._colorAlpha = IxroNia.Helpers.MathHelpers.Percent(this._timeToHide, this._timeToShowing) / 100;
        }

        // When 1.5 seconds or less remain, this fade-out value replaces whatever the fade-in set
        // above.
        if (this._totalTimeToScary <= this._timeToHide)
        {
            this._colorAlpha = IxroNia.Helpers.MathHelpers.Percent(this._timeToHide, this._totalTimeToScary) / 100;
        }

        this._currentTimeMove += deltaTime;

        this._scary.Position += this._dir * this._dirForce;

        //отсчет времени в конкретном направлении
        if (this._currentTimeMove >= this._timeToMove)
        {
            this.InitNewDirection();
        }
        else if (this._scary.Position.x <= this._mapRect.x || this._scary.Position.x >= this._mapRect.width ||
            this._scary.Position.y <= this._mapRect.y || this._scary.Position.y >= this._mapRect.height)
        {
            // Only the first out-of-range axis in this order is clamped per frame before a new
            // direction is picked.
            if (this._scary.Position.x <= this._mapRect.x)
            {
                this._scary.Position.x = this._mapRect.x;
            }
            else if (this._scary.Position.x >= this._mapRect.width)
            {
                this._scary.Position.x = this._mapRect.width;
            }
            else if (this._scary.Position.y <= this._mapRect.y)
            {
                this._scary.Position.y = this._mapRect.y;
            }
            else if (this._scary.Position.y >= this._mapRect.height)
            {
                this._scary.Position.y = this._mapRect.height;
            }
            this.InitNewDirection(true);
        }

        this._scary.Alpha = _colorAlpha;
        this._scary.Update(deltaTime);
    }

    public void Draw()
    {
        if (this._totalTimeToScary <= 0)
            return;

        this._scary.Draw();
    }
}
