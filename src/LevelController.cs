/*
 * Runs one level of a match-three puzzle on a 7×7 grid of blocks while coloured bots advance
 * toward a castle. Start loads textures, builds the level from player data, fills the grid and
 * rerolls starting matches. After that FixedUpdate drives a pipeline of flags:
 * _isCheckingMapOnCollect triggers a whole-map match search, _isBlockIncoming refills emptied
 * columns from above, and _checkMapOnFreeMove looks for a possible move and shuffles when none
 * exists. Swipes in Update start a two-block swap; its completion callbacks either collect the
 * matches or swap the blocks back. Power drains as blocks fall, each emptied stage turns a block
 * golden, and gold dropped to the bottom row counts toward the win.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using IxroNia.Helpers;
using IxroNia.Maths;
using System.Linq;

public class LevelController : MonoBehaviour {
	
	public GameObject BlockPrefab;
	public LevelTransparentPanel TransparentPanel;
	public LevelPanel LevelPanel;
	public GamePanel GamePanel;
	public LevelLosePanel LevelLosePanel;
	public LevelWinPanel LevelWinPanel;
	public TutorialPanel TutorialPanel;
	public GameObject HelpArrowPrefab;
	public Texture2D ScaryTexture;
	public GameObject BotPrefabWhite;
	public GameObject BotPrefabGreen;
	public GameObject BotPrefabBlue;
	public GameObject BotPrefabRed;
	public GameObject BotPrefabYellow;
	public GameObject BotPrefabPurple;
	public GameObject TotemWhitePrefab;
	public GameObject TotemGreenPrefab;
	public GameObject TotemBluePrefab;
	public GameObject TotemRedPrefab;
	public GameObject TotemYellowPrefab;
	public GameObject TotemPurplePrefab;
	
	public AudioClip AudioClick;
	public AudioClip AudioLevelStart;
	public AudioClip AudioBlockEarnPower;
	public AudioClip AudioBotFight;
	public AudioClip AudioGoldIncome;
	public AudioClip AudioGoldCollected;
	public AudioClip AudioLevelWin;
	public AudioClip AudioLevelLose;
	public AudioClip AudioCasinoWin;
	public AudioClip AudioCasinoLose;
	public AudioClip AudioBlockAttackToBot;
	public AudioClip AudioTotemFight;
	
	/// <summary>
	/// Remaining power of the current stage. IncreasePower subtracts from it and AttackToPower adds
	/// back, capped at _currentFullPower.
	/// </summary>
	private float _currentPower;
	private float _currentFullPower;
	/// <summary>
	/// Number of power stages, which is also the gold count needed to win. AddPower overwrites it
	/// with the Powers count, so the default of 1 holds only if no power was added.
	/// </summary>
	private int _totalGoldPowers = 1;
	/// <summary>
	/// Starts at -1 so the first StartNextPowers call moves to index 0.
	/// </summary>
	private int _currentPowerIndex = -1;
	private bool _inited;
	/// <summary>
	/// Turns false once the stage index passes the last power. After that power changes, the green
	/// totem and the stage advance in IncreasePower all stop.
	/// </summary>
	private bool _havePowers = true;
	/// <summary>
	/// False until the first tap or back press calls LevelGo. Until then Update only waits for a
	/// tap.
	/// </summary>
	private bool _levelIsGoing;
	
	private ScaryObject _scaryObject;
	private Level _level;
	private QuadColors _totemColor;
	/// <summary>
	/// While a totem is active, _totemColor is its colour and _totemChain counts consecutive swaps
	/// that included that colour. The chain multiplies every totem effect.
	/// </summary>
	private bool _haveTotem;
	private int _totemChain;
	private Dictionary<QuadColors, List<BotWorld>> _bots;
	private System.Random _rand;
	/// <summary>
	/// Fallback range for GetRandomColorByWeigth. InitColor sets the upper bound to the number of
	/// weighted colours, and Random.Next excludes it.
	/// </summary>
	private int _levelMinColor;
	private int _levelMaxColor = 5;
	/// <summary>
	/// Filled by the level through AddColorToLevel before InitColor sums it. Adding the same colour
	/// twice throws, because Dictionary.Add rejects duplicate keys.
	/// </summary>
	private Dictionary<QuadColors, int> _colorWeigth;
	private Dictionary<bool, int> _freezeWeigth;
	
	/// <summary>
	/// Each swap pair shares one increasing id. It keys _swapChains, which collects the two blocks
	/// as their moves finish, so SwapEnded knows when both have arrived.
	/// </summary>
	private long _swapCurrent;
	private Dictionary<long, List<BlockWorld>> _swapChains;
	
	private const int MapWidth = 7;
	private const int MapHeight = 7;
	/// <summary>
	/// Indexed [x, y] with y growing upward: GetRealBlockPosition adds y to the base height, and
	/// gold counts at y 0. A null cell is a hole that NewBlockIncome refills.
	/// </summary>
	private BlockWorld[,] _blockMap;
	private Dictionary<QuadColors, Texture2D> _blockTextures;
	/// <summary>
	/// Coordinate permutations used by the shuffle. They start as the identity and are reshuffled
	/// in place on every shuffle.
	/// </summary>
	private int[] _mapIndixesX = new int[MapWidth];
	private int[] _mapIndixesY = new int[MapHeight];
	/// <summary>
	/// Counts down to zero as blocks reach the shuffle position, then back up to 49 as they return
	/// to the grid.
	/// </summary>
	private int _blocksInShuffle;
	private float _blockWidth = 1.6f;
	private float _moveTime = 0.2f;
	private List<BlockWorld> _newestBlocks;
	private Texture2D _blockGoldTexture;
	private UnityEngine.Vector3 _totemBoltPosition = new Vector3(-5.322646f, 15.51361f, 6.990865f);
	private HelpArrow _helpArrow;
	private bool _isGoldenIncoming;
	private bool _isBlockIncoming;
	/// <summary>
	/// Half-open column range [left, right) for random gold placement: columns 1..5 normally, all
	/// seven columns in areas at or past QuadLevel.TotalAreas.
	/// </summary>
	private int _incomeGoldLeft = 1;
	private int _incomeGoldRight = MapWidth-1;
	/// <summary>
	/// When set, FixedUpdate runs one whole-map match search and clears the flag.
	/// </summary>
	private bool _isCheckingMapOnCollect;

	/// <summary>
	/// True while the tutorial panel is open, so the back button closes it instead of toggling
	/// pause.
	/// </summary>
	private bool _tutShowedNow;
	private bool _tutIsEnabled;
	private bool _tutIsActive;
	private bool _tutViewIntro;
	private bool _tutViewFirstCollect;
	private bool _tutViewFirstGoldIncome;
	private bool _tutViewFirstBotIncome;
	
	public int GoldCollected {get; private set;}
	public List<float> Powers {get; private set;}
	public bool IsPaused { get; private set;}
	public bool IsLevelEnded { get; private set;}

	/// <summary>
	/// Builds the containers and the identity index arrays. IsPaused starts true, so Update and
	/// FixedUpdate do nothing until LevelGo or OnPause clears it.
	/// </summary>
	public LevelController()
	{
		_rand = new System.Random();
		IsPaused = true;
		_haveTotem = false;
		_bots = new Dictionary<QuadColors, List<BotWorld>>();
		_blockMap = new BlockWorld[MapWidth, MapHeight];
		_blockTextures = new Dictionary<QuadColors, Texture2D>();
		_swapChains = new Dictionary<long, List<BlockWorld>>();
		_newestBlocks = new List<BlockWorld>();
		_colorWeigth = new Dictionary<QuadColors, int>();
		_freezeWeigth = new Dictionary<bool, int>();
		
		for(int i = 0; i < MapWidth; i++)
		{
			_mapIndixesX[i] = i;
		}
		for(int i = 0; i < MapHeight; i++)
		{
			_mapIndixesY[i] = i;
		}
		
		GoldCollected = 0;
		Powers = new List<float>();
	}

	private void Awake()
	{
		// Runs before Start, so QuadLife is ready for StartNewLevel. BackPressed is registered as
		// the handler for the back button.
		QuadLife.Init();
		QuadLife.ScreenInit(BackPressed);
	}

	// Use this for initialization
	void Start () {
		// The order matters. InitLevel must run before InitBlocks, because block colours come from
		// the weights that InitColor sums. _inited is set last, so OnPause ignores calls made
		// during startup.
		QuadLife.GameLogic.StartNewLevel();
		
		InitBlockTextures();
		
		_helpArrow = HelpArrowPrefab.GetComponent<HelpArrow>();
		
		_scaryObject = new ScaryObject(ScaryTexture);
		
		InitLevel();
		
		InitBlocks();
		
		InitTutorial();

		QuadLife.OnScreenLoaded();
		
		UpdateLevelPanel();
		
		_inited = true;
	}
	
	public void OnApplicationPause(bool pausing)
	{
		// Pausing is forced on both when the app is suspended and when it resumes. On resume
		// OnPause(true) finds the game already paused, so the player has to resume it.
		QuadLife.GameLife.OnApplicationPause(pausing);
		OnPause(true, true);
    }
	
	private void BackPressed()
	{
		// Priority order: start a waiting level, leave an ended one, close an open tutorial,
		// otherwise toggle pause with the game panel.
		if (!_levelIsGoing)
		{
			LevelGo();
		}
		else if(IsLevelEnded)
		{
			ToMenu();
		}
		else if (_tutShowedNow)
		{
			CloseTutorialPanel();
		}
		else
		{
			OnPause(!IsPaused, true);
		}
	}

	public void OnPause(bool onPause, bool withShowLevelPanel = true)
	{
		// The guard ensures onPause differs from the current state, so the toggle below always
		// lands on onPause. Calls before Start finishes or after the level ends are ignored.
		if (!_inited || IsPaused == onPause || IsLevelEnded)
		{
			return;
		}
		
		IsPaused = !IsPaused;
		
		LevelPanel.SetEnable(!IsPaused);
		SetBotsAnimations(!IsPaused);
		
		if (withShowLevelPanel)
		{
			ShowGamePanel(IsPaused);
		}
	}
	
	private void LevelGo()
	{
		// Clears the pause flag directly rather than through OnPause, so the level panel and bot
		// animations are not toggled here.
		IsPaused = false;
		_levelIsGoing = true;
		LevelPanel.LevelGo();
		AudioSource.PlayClipAtPoint(AudioLevelStart, Vector3.zero);
	}

	private void ShowTransparentPanel(bool show)
	{
		TransparentPanel.SetVisible(show);
	}

	private void ShowGamePanel(bool show)
	{
		ShowTransparentPanel(show);

		GamePanel.ShowPanel(show);
		
		AudioSource.PlayClipAtPoint(AudioClick, Vector3.zero);
	}

	private void ShowGameOverPanel()
	{
		ShowTransparentPanel(true);
		
		LevelLosePanel.ShowPanel();
		
		SetBotsAnimations(false);
	}
	
	private void ShowWinPanel()
	{
		ShowTransparentPanel(true);
		
		LevelWinPanel.ShowPanel();
		SetBotsAnimations(false);
	}
	
	private void ShowTutorialPanel()
	{
		// The flag is set before pausing, so BackPressed sees the tutorial as open. The pause
		// skips the game panel so only the tutorial shows.
		_tutShowedNow = true;
			
		OnPause(true, false);

		TutorialPanel.ShowPanel();
	}
	
	public void CloseTutorialPanel()
	{
		_tutShowedNow = false;
		OnPause(false, false);
		TutorialPanel.HidePanel();
	}

	
	private void InitTutorial()
	{
		_tutIsActive = QuadLife.IsTutorialActive();
	}
	
	private void TutShowIntroView()
	{
		// Each tutorial view sets its flag before showing, so every view appears at most once per
		// level.
		_tutViewIntro = true;
		TutorialPanel.SetViewForInter();
		ShowTutorialPanel();	
	}
	
	private void TutShowFirstCollectedView()
	{
		_tutViewFirstCollect = true;
		TutorialPanel.SetViewForFirstCollected();
		ShowTutorialPanel();	
	}
	
	private void TutShowFirstGoldIncomeView()
	{
		_tutViewFirstGoldIncome = true;
		TutorialPanel.SetViewForGoldIncome();
		ShowTutorialPanel();	
	}
	
	private void TutShowFirstBotIncomeView()
	{
		_tutViewFirstBotIncome = true;
		TutorialPanel.SetViewForFirstBot();
		ShowTutorialPanel();	
	}
	
	public void ToMenu()
	{
		QuadLife.PlayerData.SaveFullData();
		QuadLife.GoToMap();
	}

	public void RestartLevel()
	{
		// Saves, then marks a restart before loading, so QuadLife.GoToLevel reloads the same level
		// rather than the next one.
		QuadLife.PlayerData.SaveFullData();
		QuadLife.PlayerData.SetRestartLevel();
		QuadLife.GoToLevel();
	}
	public void StartNextLevel()
	{
		QuadLife.PlayerData.SaveFullData();
		QuadLife.GoToLevel();
	}
	
	private void InitLevel()
	{
		// The level is built from the player's current area and number. Its InitLevel receives
		// this controller, and it must run before InitColor and InitFreeze read the weights and
		// freeze settings.
		int area = QuadLife.PlayerData.CurrentLevel.Area;
		int levelNumber = QuadLife.PlayerData.CurrentLevel.Number;
		_level = Level.GetLevel(area, levelNumber);
		_level.AreaNumber = area;
		_level.InitLevel(this);
		
		// From area QuadLevel.TotalAreas on, gold can appear in the edge columns as well.
		if (area >= QuadLevel.TotalAreas)
		{
			_incomeGoldLeft = 0;
			_incomeGoldRight = MapWidth;
		}
		else
		{
			_incomeGoldLeft = 1;
			_incomeGoldRight = MapWidth - 1;
		}
		
		InitColor();
		
		InitFreeze(_level.FreezeFalseWeigth, _level.FreezeTrueWeigth);
		
		_level.InitWaves();
		// The panel is sized with _totalGoldPowers after the level has added its powers.
		// StartNextPowers then loads stage 0.
		LevelPanel.InitPowers(_totalGoldPowers);
		LevelWinPanel.InitCasinoSlots(area, levelNumber);
		StartNextPowers();
		_level.StartLevel();
	}
	
	private void InitColor()
	{
		// With three weighted colours, _levelMaxColor is 3, so the fallback roll picks among enum
		// values 0..2.
		_levelMinColor = (int)QuadColors.White;
		_levelMaxColor = _colorWeigth.Count();
		_weightSumm = _colorWeigth.Select(s => s.Value).Sum();
	}

	public void AddColorToLevel(QuadColors color, int colorWeigth)
	{
		_colorWeigth.Add(color, colorWeigth);
	}
	
	private int _weightSumm;
	public QuadColors GetRandomColorByWeigth()
	{
		// The roll is in [0, total) and a colour is returned once the running remainder drops
		// below zero. With weights White=3, Green=1 (total 4): rolls 0..2 pick White and 3 picks
		// Green.
		int summ = _rand.Next(0, _weightSumm);
		foreach(KeyValuePair<QuadColors, int> t in _colorWeigth)
		{
			summ -= t.Value;
			if (summ < 0)
			{
				return t.Key;
			}
		}
		
		// Reached only if the walk never drops below zero, for instance when every weight is zero.
		QuadColors color = (QuadColors)_rand.Next(_levelMinColor, _levelMaxColor);
		return color;
	}
	
	private void InitFreeze(int falseWeigth, int trueWeigth)
	{
		// Called once per level from InitLevel. A second call would throw, since both keys already
		// exist.
		_freezeWeigth.Add(false, falseWeigth);
		_freezeWeigth.Add(true, trueWeigth);
		
		_weightFreezeSumm = _freezeWeigth.Select(s => s.Value).Sum();
	}
	
	private int _weightFreezeSumm;
	public bool GetRandomFreezeWeigth()
	{
		// Levels without freeze never spawn frozen blocks, whatever the weights are.
		if (!_level.HaveFreeze)
		{
			return false;
		}
		
		// Same walk as the colour pick: rolls below the false weight never freeze.
		int summ = _rand.Next(0, _weightFreezeSumm);
		foreach(KeyValuePair<bool, int> t in _freezeWeigth)
		{
			summ -= t.Value;
			if (summ < 0)
			{
				return t.Key;
			}
		}
		return false;
	}
	
	private GameObject GetBotPrefab(QuadColors botColor)
	{
		// Unknown colours fall back to the white bot prefab.
		switch(botColor)
		{
		case QuadColors.White:
			return BotPrefabWhite;
		case QuadColors.Green:
			return BotPrefabGreen;
		case QuadColors.Blue:
			return BotPrefabBlue;
		case QuadColors.Red:
			return BotPrefabRed;
		case QuadColors.Yellow:
			return BotPrefabYellow;
		case QuadColors.Purple:
			return BotPrefabPurple;
		default:
			return BotPrefabWhite;
		}
	}
	
	public void AddBot(LevelWaveBot waveBot)
	{
		if (!_bots.ContainsKey(waveBot.Color))
		{
			_bots.Add(waveBot.Color, new List<BotWorld>());
		}
		
		// Each lane number maps to a height 2 units apart: PositionNum 1 gives y 16.75, 2 gives
		// 14.75 and 3 gives 12.75. Every bot spawns at x 6, z 9.
		var pos = (waveBot.PositionNum - 1) * (-1) * 2f + 16.75f;
		var prefab = GetBotPrefab(waveBot.Color);
		var botObject = Instantiate(prefab, new Vector3(6, pos, 9), prefab.transform.rotation) as GameObject;
		var bot = botObject.GetComponent("BotWorld") as BotWorld;
		
		// If the prefab lacks a BotWorld, the spawned object is never registered in _bots.
		if (bot == null)
		{
			return;
		}
		
		bot.Init(this, waveBot.Color, waveBot.Speed, waveBot.HitPoint, waveBot.Damage);
		
		_bots[waveBot.Color].Add(bot);
		
		// The first bot of a tutorial level opens the bot view.
		if (_tutIsActive && !_tutViewFirstBotIncome)
		{
			TutShowFirstBotIncomeView();
		}
	}
	
	public void DeleteBot(BotWorld bot)
	{
		// Relies on AddBot having created the list for this colour.
		_bots[bot.Color].Remove(bot);
	}
	
	/// <summary>
	/// Used by pause, win and lose to freeze or resume every tracked bot.
	/// </summary>
	private void SetBotsAnimations(bool isPLay)
	{
		foreach(KeyValuePair<QuadColors, List<BotWorld>> bots in _bots)
		{		
			foreach(BotWorld t in bots.Value)
			{
				t.SetBotAnimation(isPLay);
			}
		}
	}
	
	public void AddPower(float power)
	{
		// Each added power becomes one stage, and the stage count becomes the number of gold
		// blocks needed to win.
		Powers.Add(power);
		_totalGoldPowers = Powers.Count();
	}
	
	/// <summary>
	/// Advances to the next stage. With Powers [30, 50], the first call loads 30, the second 50,
	/// and the third finds index 2 ≥ 2 and reports that the powers have ended.
	/// </summary>
	private void StartNextPowers()
	{
		if (!_havePowers)
		{
			return;
		}

		_currentPowerIndex += 1;
		if (_currentPowerIndex >= _totalGoldPowers)
		{
			_havePowers = false;
			LevelPanel.SetPowersEnded();
		}
		else
		{
			_currentPower = Powers[_currentPowerIndex];
			_currentFullPower = _currentPower;
			LevelPanel.SetLevelPower(_currentPower, _currentFullPower);
		}
	}

	private void IncomeGoldenBlock()
	{
		if (IsLevelEnded)
		{
			return;
		}
		
		// Works from the top row down, with 10 random tries per row inside the gold column range.
		// A block qualifies only if it is settled, dragable, not swapping and not already golden.
		for(int y = MapHeight - 1; y >= 0; y--)
		{
			for(int i = 0, c = 10; i < c; i++)
			{
				var x = _rand.Next(_incomeGoldLeft, _incomeGoldRight);
				var b = _blockMap[x, y];
				if (b != null && !b.IsGolden && b.InMap && !b.Falling && !b.IsMoving && b.Dragable && !b.Swaping)
				{
					ChangeBlockToGolden(b);
					AudioSource.PlayClipAtPoint(AudioGoldIncome, Vector3.zero);
					return;
				}
			}
		}
		
		// Fallback scan when no random try hit. It covers every column, ignores the gold range and
		// plays no sound.
		for(int y = MapHeight - 1; y >= 0; y--)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var b  = _blockMap[x, y];
				if (b != null && !b.IsGolden && b.InMap && !b.Falling && !b.IsMoving && b.Dragable && !b.Swaping)
				{
					ChangeBlockToGolden(b);
					return;
				}
			}
		}
	}
	
	private void ChangeBlockToGolden(BlockWorld block)
	{
		block.SetAsGold();
		if (_tutIsActive && !_tutViewFirstGoldIncome)
		{
			TutShowFirstGoldIncomeView();
		}
	}
	
	private void InitBlockTextures()
	{
		// One texture per QuadColors value, loaded by the numeric value of the colour, plus one
		// gold texture.
		_blockGoldTexture = ImageHelper.LoadTexture("Models/cubeTex_GOLD");
		
		foreach(QuadColors color in System.Enum.GetValues(typeof(QuadColors)))
		{
			_blockTextures.Add(color, ImageHelper.LoadTexture(string.Format("Models/cubeTex_{0}", (int)color)));
		}
	}
	
	/// <summary>
	/// Fills every cell with a weighted random colour. The pass after it replaces the matches this
	/// creates.
	/// </summary>
	private void InitBlocks()
	{
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				AddBlock(GetRandomColorByWeigth(), x, y);
			}
		}
		
		ReplaceStartedBlocks();
	}
	
	/// <summary>
	/// With withAddToMap false the block is created but not stored. Refill blocks use this because
	/// they spawn at y ≥ MapHeight, outside the array.
	/// </summary>
	private BlockWorld AddBlock(QuadColors color, int x, int y, bool withAddToMap = true, bool isFreezed = false)
	{
		var pos = GetRealBlockPosition(x, y);
		var blockObject = Instantiate(BlockPrefab, new Vector3(pos.x, pos.y, 9), Quaternion.Euler(0f, 180f, 0f)) as GameObject;
		var block = blockObject.GetComponent("BlockWorld") as BlockWorld;
		block.Init(this, color, x, y, isFreezed);
		
		if (withAddToMap)
		{
			_blockMap[x, y] = block;
		}
		return block;
	}
	
	private void ReplaceStartedBlocks()
	{
		// Up to 10 passes. Each pass replaces every matched block with a new random block in the
		// same cell and destroys the old one, until a pass finds no match.
		var c = 10;
		var checkBlocks = true;
		while(checkBlocks && c > 0)
		{
			var collectedBlocks = SearchCollectedBlocks();
			if (collectedBlocks.Count() >= 3)
			{
				foreach(BlockWorld b in collectedBlocks)
				{
					_blockMap[b.X, b.Y] = null;
					AddBlock(GetRandomColorByWeigth(), b.X, b.Y);
					b.Terminate();
				}
			}
			else 
			{
				checkBlocks = false;
			}
			c--;
		}
		
		// c reaches 0 whenever all ten passes ran, even if the tenth found nothing. Then the
		// runtime collect check clears the leftovers and sets the free-move check itself;
		// otherwise only the free-move check is queued.
		if (c <= 0)
		{
			_isCheckingMapOnCollect = true;
		}
		else
		{
			_checkMapOnFreeMove = true;
		}
	}
	
	public void DeleteBlock(BlockWorld block)
	{

	}
	
	private void DeleteBlockFromAll(BlockWorld block)
	{

	}
	
	private List<BlockWorld> SearchCollectedBlocks()
	{
		var blocksToFly = new List<BlockWorld>();
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				blocksToFly.AddRange(CheckBlocksToFly(x, y));
			}
		}
		// A block on both a horizontal and a vertical run is reported twice, so it is reduced to
		// one entry per Id.
		blocksToFly = blocksToFly.GroupBy(g => g.Id).Select(s => s.FirstOrDefault()).ToList();
		return blocksToFly;
	}
	
	/// <summary>
	/// Match search over the whole map. Duplicates from crossing runs are removed in
	/// StartFlyBlocks.
	/// </summary>
	public bool CollectBlocks(bool manualyFly)
	{
		var blocksToFly = new List<BlockWorld>();
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				blocksToFly.AddRange(CheckBlocksToFly(x, y));
			}
		}
		return StartFlyBlocks(blocksToFly, manualyFly, null);
	}
	
	public bool CollectBlocks(List<IntVector2> positions, bool manualyFly)
	{
		var blocksToFly = new List<BlockWorld>();
		foreach(var t in positions)
		{
			blocksToFly.AddRange(CheckBlocksToFly(t.X, t.Y));
		}
		return StartFlyBlocks(blocksToFly, manualyFly, null);
	}
	
	/// <summary>
	/// Checks the two swapped cells with withoutSwaping false, so the two blocks still marked as
	/// swapping count in their own runs. Colours of matched blocks are added to colors.
	/// </summary>
	public bool CollectBlocks(int x1, int y1, int x2, int y2, bool manualyFly, List<QuadColors> colors)
	{
		var blocksToFly = new List<BlockWorld>();
		blocksToFly.AddRange(CheckBlocksToFly(x1, y1, false));
		blocksToFly.AddRange(CheckBlocksToFly(x2, y2, false));
		return StartFlyBlocks(blocksToFly, manualyFly, colors);
	}
	
	private bool StartFlyBlocks(List<BlockWorld> blocksToFly, bool manualyFly, List<QuadColors> colors)
	{
		// Returns false, collecting nothing, once the level has ended or when the list is null or
		// empty.
		if (IsLevelEnded || blocksToFly == null || !blocksToFly.Any())
		{
			return false;
		}
		
		var ids = new List<Guid>();
		var fly = new List<BlockWorld>();
		// Keeps one entry per Id and skips nulls.
		foreach(BlockWorld t in blocksToFly)
		{
			if (t == null)
			{
			}
			else if (!ids.Contains(t.Id))
			{
				ids.Add(t.Id);
				fly.Add(t);
			}
		}
		var count = fly.Count();
		// Each run from CheckBlocksToFly already has three or more blocks, so this only rejects
		// empty or degenerate input. A success queues a refill and a new match check and resets
		// the help arrow timer.
		if (count >= 3)
		{
			_isCheckingMapOnCollect = true;
			_isBlockIncoming = true;
			_helpArrow.ResetTimer();
			
			var haveFreeze = false;
			foreach(BlockWorld t in fly)
			{
				// Non-dragable blocks in a run are left alone. A frozen block in a match is only
				// unfrozen and stays in place, while the others fly and count as collected.
				if (t.Dragable)
				{
					if (!t.IsFreezed)
					{
						t.StartFly();
						BlockCollected(t, manualyFly);
					}
					else 
					{
						haveFreeze = true;
						BlockUnFreeze(t);	
					}
					
					if (colors != null && !colors.Contains(t.Color))
					{
						colors.Add(t.Color);
					}
				}
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Walks left, right, down and up from (x, y) while blocks share the start block's colour, are
	/// not golden, are dragable and are enabled. With withoutSwaping, a swapping block ends the
	/// walk. The start cell joins both lists. Example: colours R R R G at x 0..3, from x 1: left
	/// adds x1 and x0, right adds x2 and stops at G, count 3, so the run is kept.
	/// </summary>
	private List<BlockWorld> CheckBlocksToFly(int x, int y, bool withoutSwaping = true)
	{
		var block = _blockMap[x, y];
		
		var result = new List<BlockWorld>();
		if (block != null)
		{
			var xBlocks = new List<BlockWorld>();
			var yBlocks = new List<BlockWorld>();
			
			for(int j = x; j >=0; j--)
			{
				var b = _blockMap[j, y];
				if (b != null && !b.IsGolden && b.Color == block.Color && b.Dragable && b.Enabled)
				{
					if (!withoutSwaping || !b.Swaping)
					{
						if (!xBlocks.Contains(b))
						{
							xBlocks.Add(b);
						}
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			
			for(int j = x; j < MapWidth; j++)
			{
				var b = _blockMap[j, y];
				if (b != null && !b.IsGolden && b.Color == block.Color && b.Dragable && b.Enabled)
				{
					if (!withoutSwaping || !b.Swaping)
					{
						if (!xBlocks.Contains(b))
						{
							xBlocks.Add(b);
						}
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			// The horizontal and vertical runs are judged on their own. An L shape of 2+2 through
			// the start cell gives nothing.
			if (xBlocks.Count >= 3)
			{
				if (xBlocks.Select(s => s.Id).GroupBy(g => g).Select(s => s.First()).Count() >= 3)
				{
					result.AddRange(xBlocks);
				}
			}
			
			for(int i = y; i >= 0; i--)
			{
				var b = _blockMap[x, i];
				if (b != null && !b.IsGolden && b.Color == block.Color && b.Dragable && b.Enabled)
				{
					if (!withoutSwaping || !b.Swaping)
					{
						if (!yBlocks.Contains(b))
						{
							yBlocks.Add(b);
						}
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			
			for(int i = y; i < MapHeight; i++)
			{
				var b = _blockMap[x, i];
				if (b != null && !b.IsGolden && b.Color == block.Color && b.Dragable && b.Enabled)
				{
					if (!withoutSwaping || !b.Swaping)
					{
						if (!yBlocks.Contains(b))
						{
							yBlocks.Add(b);
						}
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			if (yBlocks.Count >= 3)
			{
				if (yBlocks.Select(s => s.Id).GroupBy(g => g).Select(s => s.First()).Count() >= 3)
				{
					result.AddRange(yBlocks);
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Simulates swapping (x, y) with its neighbour without touching the map. nextBlock is read at
	/// (x, y) and block at the neighbour's cell, then the runs of nextBlock's colour through (x, y)
	/// are measured. Only that line is checked, but CheckMapOnFreeMoving tries every cell in all
	/// four directions, so the other half of each swap is covered from the neighbour. A golden
	/// block or a frozen block at either end of the swap rules it out.
	/// </summary>
	private bool CheckBlocksToHaveMoves(int x, int y, int nextX, int nextY)
	{
		var block = _blockMap[x, y];
		var nextBlock = _blockMap[nextX, nextY];
		
		if (block != null && nextBlock != null && !block.IsFreezed && !nextBlock.IsFreezed)
		{
			var xBlocks = new List<BlockWorld>();
			var yBlocks = new List<BlockWorld>();
			
			for(int j = x; j >=0; j--)
			{
				var b = _blockMap[j, y];
				if (j == x)
				{
					b = nextBlock;
				}
				if (j == nextX && y == nextY)
				{
					b = block;
				}

				if (b != null && !b.IsGolden && b.Color == nextBlock.Color && !nextBlock.IsGolden)
				{
					if (!xBlocks.Contains(b))
					{
						xBlocks.Add(b);
					}
				}
				else
				{
					break;
				}
			}
			
			for(int j = x; j < MapWidth; j++)
			{
				var b = _blockMap[j, y];
				if (j == x)
				{
					b = nextBlock;
				}
				if (j == nextX && y == nextY)
				{
					b = block;
				}
				
				if (b != null && !b.IsGolden && b.Color == nextBlock.Color && !nextBlock.IsGolden)
				{
					if (!xBlocks.Contains(b))
					{
						xBlocks.Add(b);
					}
				}
				else
				{
					break;
				}
			}
			if (xBlocks.Count >= 3)
			{
				if (xBlocks.Select(s => s.Id).GroupBy(g => g).Select(s => s.First()).Count() >= 3)
				{
					return true;
				}
			}
			
			for(int i = y; i >= 0; i--)
			{
				var b = _blockMap[x, i];
				if (i == y)
				{
					b = nextBlock;
				}
				if (x == nextX && i == nextY)
				{
					b = block;
				}
				
				if (b != null && !b.IsGolden && b.Color == nextBlock.Color && !nextBlock.IsGolden)
				{
					if (!yBlocks.Contains(b))
					{
						yBlocks.Add(b);
					}
				}
				else
				{
					break;
				}
			}
			
			for(int i = y; i < MapHeight; i++)
			{
				var b = _blockMap[x, i];
				if (i == y)
				{
					b = nextBlock;
				}
				if (x == nextX && i == nextY)
				{
					b = block;
				}
				
				if (b != null && !b.IsGolden && b.Color == nextBlock.Color && !nextBlock.IsGolden)
				{
					if (!yBlocks.Contains(b))
					{
						yBlocks.Add(b);
					}
				}
				else
				{
					break;
				}
			}
			if (yBlocks.Count >= 3)
			{
				if (yBlocks.Select(s => s.Id).GroupBy(g => g).Select(s => s.First()).Count() >= 3)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Starts a swap. Both blocks must exist, be dragable, unfrozen and not already swapping, and
	/// the target must be inside the grid. Up means y + 1.
	/// </summary>
	private void MoveSwapBlock(int x, int y, MoveDirection direction)
	{
		if (direction == MoveDirection.Idle)
		{
			return;
		}
		
		var block = _blockMap[x, y];
		if (block == null || block.IsFreezed || !block.Dragable || block.Swaping)
		{	
			return;
		}
		
		var xCoord = direction == MoveDirection.Left ? x - 1 : direction == MoveDirection.Right ? x + 1 : x ;
		var yCoord = direction == MoveDirection.Up ? y + 1 : direction == MoveDirection.Down ? y - 1 : y ;

		if (xCoord < 0 || xCoord >= MapWidth || yCoord < 0 || yCoord >= MapHeight)
		{
			return;
		}
		
		var nextBlock = _blockMap[xCoord, yCoord];
		if (nextBlock == null || nextBlock.IsFreezed || !nextBlock.Dragable || nextBlock.Swaping)
		{	
			return;
		}
		
		// Both blocks share the new id. MainInSwap marks the swiped block, which SwapEnded uses
		// when choosing the totem colour.
		_swapCurrent++;
		block.SwapId = _swapCurrent;
		block.MainInSwap = true;
		block.Swaping = true;
		block.MoveBlock(direction, 1, _blockWidth, _moveTime, !block.MainInSwap, SwapEnded);
		
		var directSecond = direction.GetInversed();
		nextBlock.SwapId = _swapCurrent;
		nextBlock.MainInSwap = false;
		nextBlock.Swaping = true;
		nextBlock.MoveBlock(directSecond, 1, _blockWidth, _moveTime, !nextBlock.MainInSwap, SwapEnded);
		
		// SwapEnded finds this list by the shared id and fills it as each block arrives.
		_swapChains.Add(_swapCurrent, new List<BlockWorld>());
	}
	
	private void SwapEnded(BlockWorld block)
	{
		if (_swapChains.ContainsKey(block.SwapId))
		{
			var ch = _swapChains[block.SwapId];
			
			ch.Add(block);
			
			// Acts only when the second block of the pair arrives. The entry is removed first, so
			// later callbacks with this id are ignored.
			if (ch.Count() == 2)
			{
				var cols = new List<QuadColors>();
				var b = ch[0];
				var s = ch[1];
				_swapChains.Remove(block.SwapId);
				// No match: both blocks move back in reverse. They stay marked as swapping until
				// BlockSwapedBack clears each one and queues a new match check.
				if (!CollectBlocks(b.X, b.Y, s.X, s.Y, true, cols))
				{
					b.MoveBlock(b.MoveDirection.GetInversed(), 1, _blockWidth, _moveTime, !b.MainInSwap, BlockSwapedBack);
					s.MoveBlock(s.MoveDirection.GetInversed(), 1, _blockWidth, _moveTime, !s.MainInSwap, BlockSwapedBack);
				}
				else
				{
					BlockNotInSwaping(b);
					BlockNotInSwaping(s);
					CollectColors(cols);
					
					
					// The totem colour prefers the swiped block's colour if it matched, then the
					// partner's if the partner is main and matched, then whichever matched. If
					// only the partner's colour matched, that colour wins.
					var mainColor = b.MainInSwap && cols.Contains(b.Color) ?  b.Color: 
															s.MainInSwap && cols.Contains(s.Color) ? s.Color:
															cols.Contains(b.Color) ? b.Color : s.Color;
					
					CollectTotem(mainColor, cols);
					
					// Lets a golden block that has just swapped into row 0 be collected.
					BlockChangedPosition(b);
					BlockChangedPosition(s);
					
					_isBlockIncoming = true;
				}
			}
		}
	}
	
	private void BlockNotInSwaping(BlockWorld block)
	{
		block.Swaping = false;
	}
	
	private void BlockSwapedBack(BlockWorld block)
	{
		BlockNotInSwaping(block);
		_isCheckingMapOnCollect = true;
	}
	public void SetBlockInMap(BlockWorld block, int x, int y)
	{
		// Blocks placed outside the grid are destroyed instead of stored.
		if (x < 0 || x >= MapWidth || y < 0 || y >= MapHeight)
		{
			block.Terminate();
			return;
		}
		
		// Grid and fake coordinates are reset together to the real cell.
		block.X = block.FakeX = x;
		block.Y = block.FakeY = y;
		_blockMap[x, y] = block;
	}

	private void NewBlockIncome()
	{
		// A pending gold block is placed before the refill, so the conversion targets blocks that
		// are already settled.
		if (_isGoldenIncoming)
		{
			IncomeGoldenBlock();
			_isGoldenIncoming = false;
		}
		
		if (!_isBlockIncoming)
		{
			return;
		}
		
		_isBlockIncoming = false;
		var refilledColumns = new List<int>();
		// Every column with at least one hole is refilled once, whatever the number of holes.
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				if (refilledColumns.Contains(x))
				{
					continue;
				}
				if (_blockMap[x, y] == null)
				{
					refilledColumns.Add(x);
					CreateNewRowY(x);
				}
			}
		}
	}

	private void NewestBlockIsInPlace(BlockWorld block)
	{
		_isCheckingMapOnCollect = true;
	}
	
	/// <summary>
	/// Spawns one hidden block above the column per hole and drops everything down. Example: holes
	/// at y 1 and 2, blocks at 0 and 3..6. New blocks spawn at y 7 and 8 and free slots queue as
	/// [1, 2]. Blocks 3..6 each fall 2 as the queue advances. The new blocks then fall 7−5 and 8−6,
	/// landing at y 5 and 6.
	/// </summary>
	private void CreateNewRowY(int x)
	{
		var yNext = MapHeight;
		var h = 0;
		var notChengedYBlocks = 0;
		var addedBlocks = new List<BlockWorld>();
		var blockPositions = new List<int>();
		for(int y = 0; y < MapHeight; y++)
		{
			var block = _blockMap[x, y];
			if (block == null)
			{
				h++;
				var newColor = GetRandomColorByWeigth();
				var newBlock = AddBlock(newColor, x, yNext, false, GetRandomFreezeWeigth());
				addedBlocks.Add(newBlock);
				blockPositions.Add(y);
				
				newBlock.transform.position = GetRealBlockPosition(x, yNext);
				newBlock.renderer.enabled = false;
				yNext++;
			}
			
			if (block != null && h > 0)
			{
				// A swapping block keeps its place and is left out of the slot queue.
				if (!block.Swaping)
				{
					var blY = blockPositions[0];
					var realShift = Math.Abs(block.Y - blY);
					blockPositions.RemoveAt(0);
					blockPositions.Add(block.Y);
					block.MoveBlock(MoveDirection.Down, realShift, _blockWidth, 0.6f, false, BlockChangedPosition);
				}
				else
				{
					notChengedYBlocks++;
				}
			}
		}
		
		foreach(BlockWorld b in addedBlocks)
		{
			var blY = blockPositions[0];
			var realShift = Math.Abs(b.Y - blY);
			blockPositions.RemoveAt(0);
			// Each new block, once in place, queues a whole-map match check.
			b.MoveBlock(MoveDirection.Down, realShift, _blockWidth, 0.6f, false, NewestBlockIsInPlace);
		}
	}
	
	private void CheckMapOnFreeMoving()
	{
		// The first cell with a legal swap gets the help arrow. If no cell has one, the board is
		// shuffled.
		var indexesForMove = IntVector2.Zero;
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var block = _blockMap[x, y];
				if (block == null || block.IsFreezed)
				{
					continue;
				}
				if (GetNearIndexesByDirection(MoveDirection.Right, x, y, ref indexesForMove) && CheckBlocksToHaveMoves(x, y, indexesForMove.X, indexesForMove.Y))
				{
					HaveMoveOnPos(x, y);
					return;
				}
				else if (GetNearIndexesByDirection(MoveDirection.Down, x, y, ref indexesForMove) && CheckBlocksToHaveMoves(x, y, indexesForMove.X, indexesForMove.Y))
				{
					HaveMoveOnPos(x, y);
					return;
				}
				else if (GetNearIndexesByDirection(MoveDirection.Left, x, y, ref indexesForMove) && CheckBlocksToHaveMoves(x, y, indexesForMove.X, indexesForMove.Y))
				{
					HaveMoveOnPos(x, y);
					return;
				}
				else if (GetNearIndexesByDirection(MoveDirection.Up, x, y, ref indexesForMove) && CheckBlocksToHaveMoves(x, y, indexesForMove.X, indexesForMove.Y))
				{
					HaveMoveOnPos(x, y);
					return;
				}
			}
		}
		
		Shuffle();
	}
	
	private bool GetNearIndexesByDirection(MoveDirection direction, int x, int y, ref IntVector2 nextPos)
	{
		var vec = direction.VectorDirection();
			
		var nextX = x + (int)vec.x;
		var nextY = y + (int)vec.y;
		
		// Returns false at the edge and leaves nextPos unchanged.
		if (nextX < 0 || nextX >= MapWidth || nextY < 0 || nextY >= MapHeight)
		{
			return false;
		}
		nextPos.X = nextX;
		nextPos.Y = nextY;
		
		return true;
	}
	
	private void Shuffle()
	{
		// Shuffles only when all 49 cells hold dragable, non-swapping blocks. On the first
		// exception it leaves and re-flags the check, so the next FixedUpdate tries again.
		_checkMapOnFreeMove = false;
		_blocksInShuffle = 0;
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var block = _blockMap[x, y];
				if (block != null && block.Dragable && !block.Swaping)
				{
					_blocksInShuffle++;
				}
				else 
				{
					_checkMapOnFreeMove = true;
					return;
				}
			}
		}
		LevelPanel.ShowShuffleText();

		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var block = _blockMap[x, y];
				block.MoveBlockToShuffle(0.5f, BlockIncomeToShuffle);
			}
		}
	}
	
	/// <summary>
	/// When the last block has reached the shuffle position, the cells are remapped.
	/// </summary>
	private void BlockIncomeToShuffle(BlockWorld block)
	{
		_blocksInShuffle--;
		if (_blocksInShuffle <= 0)
		{
			RandomChangesBlockOnMap();
		}
	}
	
	/// <summary>
	/// Swaps each block with the block at the permuted coordinates, in reading order. Relies on
	/// Shuffle having checked that no cell is null.
	/// </summary>
	private void RandomChangesBlockOnMap()
	{
		ShuffleMapIndexes();
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var block = _blockMap[x, y];
				var shuffleBlock = _blockMap[_mapIndixesX[x], _mapIndixesY[y]];
				
				block.X = _mapIndixesX[x];
				block.Y = _mapIndixesY[y];
				_blockMap[_mapIndixesX[x], _mapIndixesY[y]] = block;
				
				shuffleBlock.X = x;
				shuffleBlock.Y = y;
				_blockMap[x, y] = shuffleBlock;
			}
		}
		ReturnBlocksToMap();
	}
	
	/// <summary>
	/// Swaps each position with a random one at or after it, giving an unbiased permutation of the
	/// array.
	/// </summary>
	private void KnuthShuffle<T>(T[] array)
	{
	    for (int i = 0; i < array.Length; i++) 
	    {
	        int r = _rand.Next(i, array.Length);
	        T tmp = array[i];
	        array[i] = array[r];
	        array[r] = tmp;
	    }
	}

	private void ShuffleMapIndexes()
	{
		KnuthShuffle(_mapIndixesX);
		KnuthShuffle(_mapIndixesY);
	}

	private void ReturnBlocksToMap()
	{
		// Sends every block back to its new cell. Each arrival counts up in
		// BlockIncomeFromShuffle.
		for(int y = 0; y < MapHeight; y++)
		{
			for(int x = 0; x < MapWidth; x++)
			{
				var block = _blockMap[x, y];
				if (block != null)
				{
					block.MoveBlockFromShuffle(0.5f, BlockIncomeFromShuffle);
				}
			}
		}
	}
	
	private void BlockIncomeFromShuffle(BlockWorld block)
	{
		// A golden block shuffled into row 0 is collected on arrival.
		BlockChangedPosition(block);
		
		_blocksInShuffle++;
		// 49 is MapWidth × MapHeight. After the last return, one match check covers the new
		// layout.
		if (_blocksInShuffle >= 49)
		{
			_isCheckingMapOnCollect = true;
		}
	}
	
	private void BlockFreeze(BlockWorld block)
	{
		block.Freezing();
		// A frozen block cannot be swapped, so the moves left are checked again.
		_checkMapOnFreeMove = true;
	}
	
	private void BlockUnFreeze(BlockWorld block)
	{
		block.UnFreeze();
	}

	private void SoundGoldCollected()
	{
		AudioSource.PlayClipAtPoint(AudioGoldCollected, Vector3.zero);
	}

	private void SoundGameOver()
	{
		AudioSource.PlayClipAtPoint(AudioLevelLose, Vector3.zero);
	}
	private void SoundWin()
	{
		AudioSource.PlayClipAtPoint(AudioLevelWin, Vector3.zero);
	}
	
	public void SoundWinCasino()
	{
		AudioSource.PlayClipAtPoint(AudioCasinoWin, Vector3.zero);
	}
	
	public void SoundLoseCasino()
	{
		AudioSource.PlayClipAtPoint(AudioCasinoLose, Vector3.zero);
	}
	
	private void SoundBlockAttackToBot()
	{
		AudioSource.PlayClipAtPoint(AudioBlockAttackToBot, Vector3.zero);
	}
	
	private void SoundIncomeStar()
	{
	}
	
	private void SoundCollectedStar()
	{
	}
	
	private void SoundTotemFight()
	{
		AudioSource.PlayClipAtPoint(AudioTotemFight, Vector3.zero);
	}

	private void CollectTotem(QuadColors mainColor, List<QuadColors> colors)
	{
		// A swap containing the totem colour attacks and extends the chain. One without it
		// switches to another colour that GameLogic is showing as a totem, or breaks the totem.
		// With no totem, the main colour becomes one.
		if (_haveTotem)
		{
			if (colors.Contains(_totemColor))
			{
				TotemAttack(_totemColor);
				// With a max chain of 3, the chain is set to 1, then attacks at 1 and 2 grow it,
				// and the attack at 3 breaks the totem.
				if (_totemChain >= QuadLife.GameLogic.TotemMaxChain(_totemColor))
				{
					BreakTotem(false);
				}
				else
				{
					_totemChain++;
				}
			}
			else 
			{
				var refreshed = false;
				foreach(QuadColors t in colors)
				{
					if (QuadLife.GameLogic.TotemNowShowing(t))
					{
						BreakTotem(true);
						SetCurrentTotem(t);
						refreshed = true;
						break;
					}
				}
				
				if (!refreshed)
				{
					BreakTotem(false);
				}
			}
		}
		else 
		{
			SetCurrentTotem(mainColor);
		}
	}
	
	private void SetCurrentTotem(QuadColors color)
	{
		// A new totem always starts at chain 1.
		_haveTotem = true;
		_totemColor = color;
		_totemChain = 1;
		LevelPanel.ShowTotem(_totemColor);
	}
	
	private void BreakTotem(bool momentaly = false)
	{
		// Breaking with no totem is a no-op, so bot attacks can call this freely.
		if (!_haveTotem)
		{
			return;
		}
		_haveTotem = false;
		_totemChain = 0;
		LevelPanel.HideTotem(momentaly);
	}
	
	private void TotemAttack(QuadColors color)
	{
		SoundTotemFight();
		switch(color)
		{
		case QuadColors.White:
			TotemAttackWhite();
			break;
		case QuadColors.Green:
			TotemAttackGreen();
			break;
		case QuadColors.Blue:
			TotemAttackBlue();
			break;
		case QuadColors.Red:
			TotemAttackRed();
			break;
		case QuadColors.Yellow:
			TotemAttackYellow();
			break;
		case QuadColors.Purple:
			TotemAttackPurple();
			break;
		}
	}
	
	private void TotemAttackWhite()
	{
		// Repeats fires times. Each pass sends a bolt from the totem to every frozen block not
		// InWorking, and SetAsWorked marks the block as targeted.
		var fires = QuadLife.GameLogic.TotemWhiteTotalFires() * _totemChain;
		for(int j = 0; j < fires; j++)
		{
			for(int y = 0; y < MapHeight; y++)
			{
				for(int x = 0; x < MapWidth; x++)
				{
					var block = _blockMap[x, y];
					if (block != null && block.IsFreezed && !block.InWorking)
					{
						block.SetAsWorked();
						var boltObject = Instantiate(TotemWhitePrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
						var bolt = boltObject.GetComponent("TotemBoltWhite") as TotemBoltWhite;
						bolt.Init(this, block, new Vector3(block.transform.position.x, block.transform.position.y, _totemBoltPosition.z));
					}
				}
			}
		}
	}
	private void TotemAttackGreen()
	{
		// Does nothing once all power stages are done. Otherwise one bolt carries totalPowers ×
		// chain toward a fixed point.
		if (!_havePowers)
		{
			return;
		}
		var gold = QuadLife.GameLogic.TotemGreenTotalPowers() * _totemChain;
		var boltObject = Instantiate(TotemGreenPrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		var bolt = boltObject.GetComponent("TotemBoltGreen") as TotemBoltGreen;
		bolt.Init(this, null, new Vector3(-1.251991f, 19.49752f, _totemBoltPosition.z));
		bolt.InitGreen(gold);
	}
	private void TotemAttackBlue()
	{
		// Uses the bot with the lowest PositionX. With no targetable bot, no bolt is sent.
		var nearBot = GetNearestBot();
		if (nearBot == null)
		{
			return;
		}
		var freezeSec = QuadLife.GameLogic.TotemBlueTotalTimes() * _totemChain;
		var boltObject = Instantiate(TotemBluePrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		var bolt = boltObject.GetComponent("TotemBoltBlue") as TotemBoltBlue;
		bolt.Init(this, null, new Vector3(nearBot.Position.x, nearBot.Position.y, _totemBoltPosition.z));
		bolt.InitBlue(nearBot, freezeSec);
	}
	private void TotemAttackRed()
	{
		var nearBot = GetNearestBot();
		if (nearBot == null)
		{
			return;
		}
		// The bot is told the incoming damage as soon as the bolt is launched.
		var damage = QuadLife.GameLogic.TotemRedTotalDamage() * _totemChain;
		var boltObject = Instantiate(TotemRedPrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		var bolt = boltObject.GetComponent("TotemBoltRed") as TotemBoltRed;
		bolt.Init(this, null, new Vector3(nearBot.Position.x, nearBot.Position.y, _totemBoltPosition.z));
		bolt.InitRed(nearBot, damage);
		nearBot.BlockSetAsTarget(damage);
	}
	private void TotemAttackYellow()
	{
		// The time amount is handed to the yellow bolt, which flies to a fixed point.
		var secs = QuadLife.GameLogic.TotemYellowTotalTimes() * _totemChain;
		var boltObject = Instantiate(TotemYellowPrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		var bolt = boltObject.GetComponent("TotemBoltYellow") as TotemBoltYellow;
		bolt.Init(this, null, new Vector3(-1.3f, 19.49752f, _totemBoltPosition.z));
		bolt.InitYellow(secs);
	}
	private void TotemAttackPurple()
	{
		// Fires hitsCout bolts. Each picks a settled, unfrozen, non-golden block not InWorking:
		// first with up to 10 random tries, then by scanning column by column.
		var hitsCout = QuadLife.GameLogic.TotemPurpleTotalFires() * _totemChain;
		for(int j = 0; j < hitsCout; j++)
		{
			bool find = false;
			BlockWorld hitBlock = null;
			for(int c = 10, i = 0; i < c; i++)
			{
				if (find)
				{
					break;
				}
				var x = _rand.Next(0, MapWidth);
				var y = _rand.Next(0, MapHeight);
				hitBlock = _blockMap[x, y];
				if (hitBlock != null && !hitBlock.InWorking && !hitBlock.IsFreezed && !hitBlock.IsGolden && hitBlock.InMap && !hitBlock.Falling && !hitBlock.IsMoving && hitBlock.Dragable && !hitBlock.Swaping)
				{
					find = true;
				}
			}
			if (!find)
			{
				for(int x = 0; x < MapWidth; x++)
				{
					if (find) break;
					for(int y = 0; y < MapHeight; y++)
					{
						if (find) break;
						hitBlock = _blockMap[x, y];
						if (hitBlock != null && !hitBlock.InWorking && !hitBlock.IsFreezed && !hitBlock.IsGolden && hitBlock.InMap && !hitBlock.Falling && !hitBlock.IsMoving && hitBlock.Dragable && !hitBlock.Swaping)
						{
							find = true;
						}
					}
				}
			}
			
			if (find)
			{
				hitBlock.SetAsWorked();
				var boltObject = Instantiate(TotemPurplePrefab, _totemBoltPosition, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
				var bolt = boltObject.GetComponent("TotemBoltPurple") as TotemBoltPurple;
				bolt.Init(this, hitBlock, new Vector3(hitBlock.transform.position.x, hitBlock.transform.position.y, _totemBoltPosition.z));
			}
		}
	}
	
	private void BotAttack(QuadColors color, int botHitPoints)
	{
		// The bot's colour chooses its effect on the player. Unknown colours do nothing.
		switch(color)
		{
		case QuadColors.White:
			BotAttackWhite(botHitPoints);
			break;
		case QuadColors.Green:
			BotAttackGreen(botHitPoints);
			break;
		case QuadColors.Blue:
			BotAttackBlue(botHitPoints);
			break;
		case QuadColors.Red:
			BotAttackRed(botHitPoints);
			break;
		case QuadColors.Yellow:
			BotAttackYellow(botHitPoints);
			break;
		case QuadColors.Purple:
			BotAttackPurple(botHitPoints);
			break;
		}
	}

	private void BotAttackWhite(int botHitPoints)
	{
		// Freezes one eligible block per hit point, with up to 10 random tries and then a
		// column-major scan. If no block is eligible, that hit freezes nothing.
		for(int j = 0; j < botHitPoints; j++)
		{
			bool find = false;
			for(int c = 10, i = 0; i < c; i++)
			{
				if (find)
				{
					break;
				}
				var x = _rand.Next(0, MapWidth);
				var y = _rand.Next(0, MapHeight);
				var b = _blockMap[x, y];
				if (b != null && !b.IsGolden && !b.IsFreezed && b.InMap && !b.Falling && !b.IsMoving && b.Dragable && !b.Swaping)
				{
					BlockFreeze(b);
					find = true;
				}
			}
			if (find)
			{
				continue;
			}
			
			for(int x = 0; x < MapWidth; x++)
			{
				if (find)
				{
					break;
				}
				for(int y = 0; y < MapHeight; y++)
				{
					if (find)
					{
						break;
					}
					var block = _blockMap[x, y];
					if (block != null && !block.IsGolden && !block.IsFreezed && block.InMap && !block.Falling && !block.IsMoving && block.Dragable && !block.Swaping)
					{
						BlockFreeze(block);
						find = true;
					}
				}
			}
		}	
	}
	
	private void BotAttackGreen(int botHitPoints)
	{
		// Restores 10 power per hit point, so 3 HP gives +30, capped at the stage's full power.
		AttackToPower(botHitPoints * 10);
	}
	
	private void BotAttackBlue(int botHitPoints)
	{
		_scaryObject.AddTime(botHitPoints * 10f);
	}
	
	private void BotAttackRed(int botHitPoints)
	{
		// Hit points 1 or 3 break the totem; 2 or 3 steal the first star found. Any other value
		// has no effect.
		if (botHitPoints == 1 || botHitPoints == 3)
		{
			BreakTotem();
		}
		if (botHitPoints == 2 || botHitPoints == 3)
		{
			var starFound = false;
			var lenX = _blockMap.GetLength(0);
			var lenY = _blockMap.GetLength(1);
			for(int x = 0; x < lenX && !starFound; x++)
			{
				for(int y = 0; y < lenY; y++)
				{
					var b = _blockMap[x,y];
					if (b != null && b.HaveStar)
					{
						b.StealStar();
						starFound = true;
						break;
					}
				}
			}
		}
	}
	
	private void BotAttackYellow(int botHitPoints)
	{
		// Takes 5 seconds per hit point, so 4 HP removes 20 seconds.
		var timeReduce = 5f;
		IncreaseTime(-(timeReduce * botHitPoints));
	}
	
	private void BotAttackPurple(int botHitPoints)
	{
		for(int i = 0; i < 2; i++)
		{
			// Two effects picked at random from enum values 0..3, each at the same hit points.
			var col = (QuadColors)_rand.Next(0, 4);
			BotAttack(col, botHitPoints);
		}
	}
	
	private void IncomeStar()
	{
		BlockWorld block = null;
		// Places a star on a non-golden block without one: up to 10 random tries, then a row-major
		// scan. A board of only golden or starred blocks gets no star.
		for(int c = 10, i = 0; i < c; i++)
		{
			var x = _rand.Next(0, MapWidth);
			var y = _rand.Next(0, MapHeight);
			var b = _blockMap[x, y];
			if (b != null && !b.IsGolden && !b.HaveStar)
			{
				block = b;
				break;
			}
		}
		if (block == null)
		{
			for(int y = 0; y < MapHeight; y++)
			{
				if (block != null) break;
				for(int x = 0; x < MapWidth; x++)
				{
					var b = _blockMap[x, y];
					if (b != null && !b.IsGolden && !b.HaveStar)
					{
						block = b;
						break;
					}
				}
			}
		}
		
		if (block != null)
		{
			block.PlaceStar();
		}
		
		SoundIncomeStar();
	}
	
	public void CollectedStar()
	{
		// QuadLife.PlayerData keeps the count of collected stars.
		QuadLife.PlayerData.CollectedStar();
		SoundCollectedStar();
	}

	private void HaveMoveOnPos(int x, int y)
	{
		// Points the help arrow at the screen position of the block that has a legal move.
		_helpArrow.SetPosition(GetRealBlockPosition(x, y));
	}
	
	private void CollectColors(List<QuadColors> colors)
	{

	}
	
	public void BotTerminated(BotWorld bot)
	{

	}
	
	public void BotDamagedCastle(BotWorld bot)
	{
		// A bot reaching the castle restores HitPoint × Damage power, so HP 2 and damage 5 give
		// +10, then applies its colour effect.
		var power = bot.HitPoint * bot.Damage;
		AttackToPower(power);
		BotAttack(bot.Color, bot.HitPoint);
		
		AudioSource.PlayClipAtPoint(AudioBotFight, Vector3.zero);
	}
	
	private void AttackToPower(float damage)
	{
		// Adding power undoes progress in the current stage, never above the stage's full value.
		// After the last stage it has no effect.
		if (_havePowers)
		{
			_currentPower += damage;
			_currentPower = _currentPower >= _currentFullPower ? _currentFullPower : _currentPower;
			LevelPanel.SetLevelPower(_currentPower, _currentFullPower);
		}
	}

	private void BlockChangedPosition(BlockWorld block)
	{
		// Gold counts only on the bottom row. The cell is freed and a refill queued, and reaching
		// _totalGoldPowers gold wins the level.
		if (block.IsGolden && block.Y == 0)
		{
			GoldCollected += 1;
			LevelPanel.GoldCollected(GoldCollected);
			SoundGoldCollected();
			block.StartGolderFly();
			FreeBlockMap(block);	
			_isBlockIncoming = true;
			
			if (GoldCollected >= _totalGoldPowers)
			{
				LevelAccomplished();
			}
		}
	}
	
	private void BlockCollected(BlockWorld block, bool manualyFly)
	{
		// QuadLife.PlayerData.BlockCollected decides when a collected block earns a new star on
		// the board.
		if (QuadLife.PlayerData.BlockCollected())
		{
			IncomeStar();
		}
	}
	
	public void BlockAttackToBot(BlockWorld block, BotWorld bot)
	{
		QuadLife.GameLogic.BlockAttackToBot(block, bot);
		
		SoundBlockAttackToBot();
	}
	
	public void BlockFalling(BlockWorld block)
	{
		if (block == null)
		{
			return;
		}
		
		// GameLogic.BlockFalling turns the falling block into an amount that drains the current
		// stage's power.
		var power = QuadLife.GameLogic.BlockFalling(block);
		IncreasePower(power);
		AudioSource.PlayClipAtPoint(AudioBlockEarnPower, Vector3.zero);
		
		if (_tutIsActive && !_tutViewFirstCollect)
		{
			TutShowFirstCollectedView();
		}
	}
	
	public void IncreasePower(float power)
	{
		// Subtracts the amount. At zero or below, power is clamped to 0, and while stages remain a
		// gold block and a refill are queued and the next stage loads. Example: 5 left, 8 in gives
		// 0 and a new stage.
		_currentPower -= power;
		LevelPanel.SetLevelPower(_currentPower, _currentFullPower);
		
		if (_currentPower <= 0)
		{
			_currentPower = 0;
			LevelPanel.SetLevelPower(_currentPower, _currentFullPower);
			if (_havePowers)
			{
				_isGoldenIncoming = true;
				_isBlockIncoming = true;
				StartNextPowers();
			}
		}
	}
	
	public void IncreaseTime(float time)
	{
		_level.AddLevelTime(time);
	}
	
	public void LevelEnded()
	{
		// Sets IsLevelEnded first, so Update, FixedUpdate and StartFlyBlocks stop at once.
		IsLevelEnded = true;
		QuadLife.PlayerData.SaveFullData();
		ShowGameOverPanel();
		SoundGameOver();
	}
	
	public void LevelAccomplished()
	{
		// The level is marked complete before the save, so the save includes it.
		IsLevelEnded = true;
		QuadLife.PlayerData.LevelCompleted();
		QuadLife.PlayerData.SaveFullData();
		ShowWinPanel();
		SoundWin();
	}
	
	public Vector3 GetRealBlockPosition(int x, int y)
	{
		// Cell (0, 0) maps to (−4.8, 1.8) and (6, 6) to (4.8, 11.4), at 1.6 units per cell and z
		// 9.
		float x1 = -4.8f;
		float y1 = 1.8f;
		return new Vector3(x1 + x * _blockWidth, y1 + y * _blockWidth, 9);
	}
	
	public Texture2D GetBlockTexture(QuadColors blockColor)
	{
		return _blockTextures[blockColor];
	}
	
	public Texture2D GetBlockGoldenTexture()
	{
		return _blockGoldTexture;
	}
	
	public void FreeBlockMap(BlockWorld block)
	{
		_blockMap[block.X, block.Y] = null;
	}

	public BotWorld GetNearestBot(QuadColors color)
	{
		// Lowest PositionX among bots of this colour that are targetable, alive and enabled, or
		// null.
		if (_bots.ContainsKey(color) && _bots[color].Count > 0)
		{
			var bot = _bots[color].OrderBy(s => s.PositionX).FirstOrDefault(a => a.AliveAsTarget && a.Alive && a.Enabled);
			return bot;
		}
		return null;
	}
	public BotWorld GetNearestBot()
	{
		// Across all colours, the lowest PositionX among bots that are AliveAsTarget, without the
		// alive or enabled checks.
		BotWorld findedBot = null;
		foreach(var bots in _bots)
		{
			if (bots.Value.Count > 0)
			{
				var bot = bots.Value.OrderBy(s => s.PositionX).FirstOrDefault(a => a.AliveAsTarget);
				if (bot == null)
				{
					continue;
				}
				
				if (findedBot == null || findedBot.PositionX > bot.PositionX)
				{
					findedBot = bot;
				}
			}
		}
		
		return findedBot;
	}
	
	public void BlockFloated()
	{
		_isBlockIncoming = true;
	}
	
	private void UpdateLevelPanel()
	{
		// Shows the level's total time on the panel.
		LevelPanel.SetLevelTime(_level.TotalTime);
	}
	
	private bool _checkMapOnFreeMove;
	
	private float _lastTest;
	
	private void FixedUpdate()
	{
		if (IsPaused || IsLevelEnded)
		{
			return;
		}
		
		// Runs in order: the match check queues a refill on success and always queues the moves
		// check; the refill runs in the same step; the moves check runs last and may start a
		// shuffle.
		if (_isCheckingMapOnCollect)
		{
			_isCheckingMapOnCollect = false;
			
			if (CollectBlocks(false))
			{
				_isBlockIncoming = true;
			}
				
			_checkMapOnFreeMove = true;
		}

		if (_isBlockIncoming)
		{
			NewBlockIncome();
		}
		
		if (_checkMapOnFreeMove)
		{
			_checkMapOnFreeMove = false;
			CheckMapOnFreeMoving();
		}
	}
			
	private UnityEngine.Vector2 _currTapPos = UnityEngine.Vector2.zero;
	private bool _androTouchEnded = true;
	private bool _androInMove;

	// Update is called once per frame
	private void Update () {
		
		// QuadLife.Update runs every frame, even while paused, so shared services keep running.
		QuadLife.Update();
		
		if (IsPaused || IsLevelEnded)
		{
			// While the level waits to start, any tap starts it.
			if (!_levelIsGoing)
			{
				var t = GestHelpers.GetTap(false);
				if (t != null)
				{
					LevelGo();
				}
			}
			return;
		}
		
		_level.Update(Time.deltaTime);	
		
		// The tutorial intro shows on the first unpaused frame of a tutorial level.
		if (_tutIsActive && !_tutViewIntro)
		{
			TutShowIntroView();
		}
		
		var began = GestHelpers.GetBegan();
		if (began != UnityEngine.Vector2.zero)
		{
			// Remembers where the touch started. The ray for the swipe is cast from this point.
			_currTapPos = began;
		}
		
		if (_androInMove && GestHelpers.TouchEnded())
		{
			_androInMove = false;
		}
		
		var swipe = GestHelpers.GetSwipe(false);
		// One swap per touch: after a swipe of more than 7.5 units from the start, further swipes
		// are ignored until the touch ends.
		if (!_androInMove && swipe != null)
		{
			if ((swipe.Position - _currTapPos).magnitude > 7.5f)
			{
				_androInMove = true;
				var ray = Camera.main.ScreenPointToRay(_currTapPos);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit))
				{
					var go = hit.transform.gameObject;
					var block = go.GetComponent("BlockWorld") as BlockWorld;
					if (block != null)
					{
						// The block's own grid coordinates, not its screen position, choose the
						// cell to swap.
						MoveSwapBlock(block.X, block.Y, swipe.MoveDirection);	
					}
				}
			}
		}

		UpdateLevelPanel();
		
		_helpArrow.UpdateArrow();
		
		_scaryObject.Update(Time.deltaTime);
	}
	
	private void OnGUI()
	{
		// Bots draw in OnGUI, then the scary overlay and the shared GUI on top.
		foreach(KeyValuePair<QuadColors, List<BotWorld>> bots in _bots)
		{		
			foreach(BotWorld t in bots.Value)
			{
				t.Draw();
			}
		}
		
		_scaryObject.Draw();
		QuadLife.OnGUI();
	}

	private void TestDo()
	{
		var list = new List<IntVector2>();
		list.Add(new IntVector2(){X = 1});
		list.Add(new IntVector2(){X = 1, Y=2});
		list.Add(new IntVector2(){X = 1, Y=3});
		list.Add(new IntVector2(){X = 1, Y=5});
		list.Add(new IntVector2(){X = 1, Y=6});
		
		var blocks = new List<BlockWorld>();
		foreach(var vec in list)
		{
			blocks.Add(_blockMap[vec.X, vec.Y]);
		}
		StartFlyBlocks(blocks, false, null);
		
		_isBlockIncoming = true;
	}
}
