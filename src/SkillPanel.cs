/*
 * Shop screen where the player spends stars on skill levels and can buy a bag of stars through
 * OpenIAB in-app billing. Start runs Init, builds the star counter, the pay button and one
 * SkillPanelLine per skill, parks the panel off-screen to the right, maps the product id for the
 * Google store and starts billing. After a level-up each line calls UpdateSkillStates, which marks
 * unsaved changes, refreshes the counter and the pay button and re-checks every line; OnClose
 * saves pending changes before calling the close callback. Billing events are subscribed in
 * OnEnable and removed in OnDisable, which also unbinds the billing service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxroNia;
using IxroNia.Animations;
using IxroNia.Controls;
using IxroNia.Helpers;
using IxroNia.UIObjects;

public class SkillPanel : UIPanel
{
	/// <summary>
	/// Product id used both for the store mapping and for the purchase request.
	/// </summary>
	private const string SKU = "quadstory.bagstars";

	public Texture2D ButtonsTexture;
	public Texture2D StarTexture;
	public GUISkin Skin;
	public AudioClip AudioLevelUp;

	private UIClickable _closeBtn;
	private Action _closeFn;
	/// <summary>
	/// Set by UpdateSkillStates, cleared by SaveData, and checked by OnClose to decide whether to
	/// save.
	/// </summary>
	private bool _haveChanges;

	private UIText _starsCount;
	private UIClickable _payBtn;

	/// <summary>
	/// Vertical pitch between skill rows, in pixels.
	/// </summary>
	private float _skillHeight = 105;
	private float _skillsTotalHeight;
	private SkillPanelLine _skill1;
	private SkillPanelLine _skill2;
	private SkillPanelLine _skill3;
	private SkillPanelLine _skill4;
	private SkillPanelLine _skillColor1;
	private SkillPanelLine _skillColor2;
	private SkillPanelLine _skillColor3;
	private SkillPanelLine _skillColor4;
	private SkillPanelLine _skillColor5;
	private SkillPanelLine _skillColor6;

	private List<SkillPanelLine> _skills;

	/// <summary>
	/// Set to true by billingSupportedEvent.
	/// </summary>
	private bool _isBillInitialized;

	public SkillPanel() : base(9000)
	{
	}

	private void Start()
	{
		Init(4000);

		InitControls();

		Self.Position.x = DisplayHelper.WorkingScreenSize.x;
		Self.Position.y = 0;

		// Maps the product id to the same id in the Google store.
		OnePF.OpenIAB.mapSku(SKU, OnePF.OpenIAB_Android.STORE_GOOGLE, SKU);

		BillInit();
	}

	private void InitControls()
	{
		EnableShowPositionXAnimation(new EaseAnimations(EaseAnimationTypes.EaseOut, DisplayHelper.WorkingScreenSize.x, 0, 0.35f),
			new EaseAnimations(EaseAnimationTypes.EaseNo, 0, DisplayHelper.WorkingScreenSize.x, 0.2f), true);

		_closeBtn = new UIClickable(ButtonsTexture, new Rect(0, 0, 280, 100), OnClose);
		// Centred horizontally, 50 px above the bottom of the working screen.
		_closeBtn.Position = new Vector2((DisplayHelper.WorkingScreenSize.x - _closeBtn.Size.x)/2, DisplayHelper.WorkingScreenSize.y - _closeBtn.Size.y - 50);
		_closeBtn.SetHoverRect(new Rect(0, 105, 280, 100));
		AddControl(_closeBtn);

		UIAnimated starAni = new UIAnimated(StarTexture, new Vector2(80, 80), 0.05f, true, false, 8);
		starAni.Position = new Vector2(56, 35);
		AddControl(starAni);

		_starsCount = new UIText(Skin, "SkillCostTitle", new Vector2(324, 77));
		_starsCount.Position = new Vector2(168, 35);
		// The counter shows the player's current star total.
		_starsCount.Text = QuadLife.PlayerData.TotalStars.ToString();
		AddControl(_starsCount);

		_payBtn = new UIClickable(ButtonsTexture, new Rect(564, 0, 210, 80), PayClicked);
		_payBtn.SetHoverRect(new Rect(564, 91, 210, 80));
		_payBtn.Position = new Vector2(520, 35);
		AddControl(_payBtn);

		// _skills is still null at this point, so only the star-total rule applies here.
		CheckPayBtnVisible();

		_skills = new List<SkillPanelLine>();

		// sum is the running row index across both groups; offset is the y of row 0 within a
		// group.
		int sum = 0;
		float offset = 140;

		//Level
		_skill1 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.LevelTotalTime, sum++, offset, false);
		_skill3 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.LevelBotSpeed, sum++, offset, false);
		_skill4 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.LevelStarIncome, sum++, offset, false);

		//Colors
		offset = 140 + 40;
		_skillColor1 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorWhite, sum++, offset, false);
		_skillColor2 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorGreen, sum++, offset, false);
		_skillColor3 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorBlue, sum++, offset, false);
		_skillColor4 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorRed, sum++, offset, false);
		_skillColor5 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorYellow, sum++, offset, false);
		_skillColor6 = CreateSkill(QuadLife.PlayerData.SkillPlayerData.ColorPurple, sum++, offset, false);

		// With nine rows sum ends at 9, so the total height is 105 * 9 + 180 = 1125, the y just
		// below the last row.
		Vector2 skillPosition = GetSkillLinePosition(sum, offset);
		_skillsTotalHeight = skillPosition.y;
	}

	/// <summary>
	/// y = row pitch * index + group offset; x is always 0.
	/// </summary>
	private Vector2 GetSkillLinePosition(int index, float offsetY)
	{
		return new Vector2(0, _skillHeight*index + offsetY);
	}

	private SkillPanelLine CreateSkill(ISkillsData skill, int index, float offsetY, bool withDesc)
	{
		// The line adds its own controls to this panel; _skills keeps the lines in creation order.
		SkillPanelLine skillLine = new SkillPanelLine(skill, GetSkillLinePosition(index, offsetY), Skin, ButtonsTexture, this, withDesc, AudioLevelUp);
		_skills.Add(skillLine);
		return skillLine;
	}

	public void InitEvents(Action closeFn)
	{
		_closeFn = closeFn;
	}

	/// <summary>
	/// Marks unsaved changes so OnClose saves, then refreshes the counter, the pay button and every
	/// line's enabled state against the new star total.
	/// </summary>
	public void UpdateSkillStates()
	{
		_haveChanges = true;

		CheckPayBtnVisible();
		_starsCount.Text = QuadLife.PlayerData.TotalStars.ToString();

		foreach (var skill in _skills)
			skill.UpdateState();
	}

	private void CheckPayBtnVisible()
	{
		if (!_isBillInitialized)
		{
			_payBtn.Enabled = false;
			_payBtn.Visible = false;
		}

		// More than 1000 stars hides the pay button; otherwise it shows unless the levels of all
		// lines add up to 44 or more, so 500 stars with levels summing to 44 still hide it.
		if (QuadLife.PlayerData.TotalStars > 1000)
		{
			_payBtn.Enabled = false;
			_payBtn.Visible = false;
		}
		else
		{
			_payBtn.Enabled = true;
			_payBtn.Visible = true;

			if (_skills != null && _skills.Any())
			{
				int maxLevels = _skills.Sum(skill => skill.Level);
				if (maxLevels >= 44)
				{
					_payBtn.Enabled = false;
					_payBtn.Visible = false;
				}
			}
		}
	}

	private void SaveData()
	{
		QuadLife.PlayerData.SaveFullData();
		_haveChanges = false;
	}

	private void OnEnable()
	{
		// Unity calls OnEnable before Start, so these handlers are attached before BillInit starts
		// billing.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		// Consume
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	private void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		// Consume
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

		// Unsubscribes first, then unbinds the billing service.
		BillDisable();
	}

	/// <summary>
	/// Credits the stars first, then consumes the purchase so the same product can be bought again.
	/// </summary>
	private void purchaseSucceededEvent(OnePF.Purchase purchase)
	{
		BuyBagOfStarsDo();
		OnePF.OpenIAB.consumeProduct(purchase);
	}

	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		BuyError(errorMessage);
	}

	private void billingSupportedEvent()
	{
		// Only success is recorded; CheckPayBtnVisible reads this flag.
		_isBillInitialized = true;
	}

	private void billingNotSupportedEvent(string error)
	{
	}

	private void consumePurchaseSucceededEvent(OnePF.Purchase purchase)
	{
	}

	private void consumePurchaseFailedEvent(string error)
	{
	}

	private void BillDisable()
	{
		OnePF.OpenIAB.unbindService();
	}

	private void BillInit()
	{
		string key =
			"YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		// Inventory is not checked at start-up, every purchase is verified, and the Google store
		// is preferred, with its key passed in storeKeys.
		OnePF.Options options = new OnePF.Options();
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;
		options.prefferedStoreNames = new[] { OnePF.OpenIAB_Android.STORE_GOOGLE };
		options.storeKeys = new Dictionary<string, string>
										{
											{
												OnePF.OpenIAB_Android.STORE_GOOGLE, key
											}
										};

		OnePF.OpenIAB.init(options);
	}

	private void PayClicked()
	{
		// Starts a purchase with an empty developer payload; the result arrives through the
		// purchase events.
		OnePF.OpenIAB.purchaseProduct(SKU, string.Empty);
	}

	private void BuyBagOfStarsDo()
	{
		// Adds 999 stars and saves at once, which clears _haveChanges, then UpdateSkillStates sets
		// it again, so closing the panel also saves.
		QuadLife.PlayerData.CollectedStars(999);
		SaveData();
		UpdateSkillStates();
	}

	private void BuyError(string msg)
	{
	}

	public void OnClose()
	{
		// Saves only when something changed since the last save.
		if (_haveChanges)
			SaveData();

		if (_closeFn != null)
			_closeFn();
	}

	public override void Update()
	{
		base.Update();
	}
}
