/*
 * One skill row inside SkillPanel: icon, title, optional description, a pay button with its cost,
 * and a strip of level pips. The constructor stores its inputs and Init adds each control directly
 * to the owning panel, so the row draws nothing itself. A click levels the skill up through
 * ISkillsData, asks the panel to refresh every row, and then fills the pips. UpdateState, also
 * called by the panel, sets the pay button's visibility, enabled state and alpha from the skill's
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using IxroNia.Controls;
using IxroNia.Helpers;

public class SkillPanelLine
{
	private ISkillsData _skill;
	private Vector2 _position;
	private GUISkin _skin;
	private Texture2D _tex;
	private SkillPanel _skillPanel;

	private UIRenderable _icon;
	private UIText _titleText;
	private UIText _titleDescription;
	private UIClickable _payBtn;
	private UIText _costText;

	private List<UIRenderable> _levels;

	private AudioClip _audioLevelUp;

	/// <summary>
	/// Pip graphics for an unfilled and a filled level; pips are laid out 66 px apart.
	/// </summary>
	private Rect _normalLevel = new Rect(424, 0, 56, 45);
	private Rect _fullLevel = new Rect(483, 0, 55, 45);
	private float _levelWidth = 66;

	public SkillPanelLine(ISkillsData skill, Vector2 position, GUISkin skin, Texture2D tex, SkillPanel skillPanel, bool withDesc, AudioClip audioLevelUp)
	{
		_skill = skill;
		_position = position;
		_skin = skin;
		_tex = tex;
		_skillPanel = skillPanel;
		_audioLevelUp = audioLevelUp;

		Init(withDesc);
	}

	/// <summary>
	/// Summed by SkillPanel to decide whether the pay button shows.
	/// </summary>
	public int Level { get { return _skill.CurrentLevelNumber; } }

	protected void Init(bool withDesc)
	{
		//Icon
		_icon = new UIRenderable();
		_icon.SetTexture(_tex, _skill.IconRect, Vector2.zero);
		_icon.Position = _position + new Vector2(50, 0);
		_skillPanel.AddControl(_icon);

		//Title
		_titleText = new UIText(_skin, "SkillTitle", new Vector2(600, 26));
		_titleText.Text = _skill.Title;
		_titleText.Position = _position + new Vector2(160, -3);
		_skillPanel.AddControl(_titleText);

		if (withDesc)
		{
			_titleDescription = new UIText(_skin, "SkillDesc", new Vector2(600, 20));
			_titleDescription.Text = _skill.Description;
			_titleDescription.Position = _position + new Vector2(160, 50);
			_skillPanel.AddControl(_titleDescription);
		}

		//Pay button
		_payBtn = new UIClickable(_tex, new Rect(0, 341, 170, 100), OnClick);
		_payBtn.SetHoverRect(new Rect(235, 341, 170, 100));
		// Right-aligned: the 170-wide button ends 35 px before the screen's right edge.
		_payBtn.Position = _position + new Vector2(DisplayHelper.WorkingScreenSize.x - 170 - 35, 0);
		_skillPanel.AddControl(_payBtn);

		//Cost lable
		_costText = new UIText(_skin, "SkillCost", new Vector2(170, 88));
		_costText.Text = _skill.NextCost.ToString();
		// The cost text sits on top of the pay button.
		_costText.Position = _payBtn.Position;
		_skillPanel.AddControl(_costText);

		// Runs before the pip list exists; UpdateState doesn't touch the pips.
		UpdateState();

		//Level
		_levels = new List<UIRenderable>();

		// Pips move down from y 50 to 70 when a description line is shown.
		var levelY = !withDesc ? 50 : 70;
		// One pip fewer than TotalLevels: with 5 levels there are 4 pips, at x offsets 160, 226,
		// 292 and 358.
		var allLevels = _skill.TotalLevels - 1;

		for (var i = 0; i < allLevels; i++)
		{
			UIRenderable level = new UIRenderable();
			level.SetTexture(_tex, _normalLevel, Vector2.zero);
			level.Position = _position + new Vector2(160 + i*_levelWidth, levelY);
			_skillPanel.AddControl(level);

			_levels.Add(level);
		}
		UpdateLevelStates();
	}

	/// <summary>
	/// Ignores the click at the top level or without enough stars; otherwise it levels up, updates
	/// the cost text and plays the sound at the world origin, lets the panel refresh every row
	/// (this one included), then fills the pips.
	/// </summary>
	private void OnClick()
	{
		if (!_skill.HaveNextLevel)
			return;

		if (!_skill.EnoughStars())
			return;

		_skill.LevelUp();
		_costText.Text = _skill.NextCost.ToString();

		AudioSource.PlayClipAtPoint(_audioLevelUp, Vector3.zero);

		_skillPanel.UpdateSkillStates();
		UpdateLevelStates();
	}

	/// <summary>
	/// Pip i is switched to full when the current level is at least i + 1; level 2 fills pips 0 and
	/// 1. This method only ever switches pips to full.
	/// </summary>
	private void UpdateLevelStates()
	{
		int allFilled = _levels.Count;
		for (int i = 0; i < allFilled; i++)
		{
			if (_skill.CurrentLevelNumber >= i+1)
				_levels[i].SetTextureRect(_fullLevel, Vector2.zero);
		}
	}

	/// <summary>
	/// Below the top level, the button and cost show, at full alpha and enabled when there are
	/// enough stars, or at 0.2 alpha and disabled when there are not; at the top level both are
	/// hidden and the button is disabled.
	/// </summary>
	public void UpdateState()
	{
		if (_skill.HaveNextLevel)
		{
			_costText.Visible = true;
			_payBtn.Visible = true;
			if (_skill.EnoughStars())
			{
				_payBtn.Enabled = true;
				_payBtn.SetAlpha(1);
				_costText.SetAlpha(1);
			}
			else
			{
				_payBtn.Enabled = false;
				_payBtn.SetAlpha(0.2f);
				_costText.SetAlpha(0.2f);
			}
		}
		else
		{
			_costText.Visible = false;
			_payBtn.Visible = false;
			_payBtn.Enabled = false;
		}
	}
}
