/*
 * Drives one colored cube on the puzzle grid. Init binds it to a LevelController, records its cell
 * X and Y, sets its texture and freeze state and makes it draggable. Each Update, unless the level
 * is paused or ended, runs at most one motion mode in this order: flying to a bot, shrinking while
 * falling, sliding between cells, or moving in or out of a shuffle. Gold, unfreeze and star
 * effects then run independently. Sliding and shuffling share per-axis EaseAnimations and report
 * completion through the caller's callback. A flying block explodes at its bot and is destroyed
 * three seconds later through Terminate.
 */
using UnityEngine;
using System.Collections.Generic;
using IxroNia.Animations;
using IxroNia.Helpers;

public class BlockWorld : MonoBehaviour {
	
	private LevelController _levelController;

	public System.Guid Id;
	public long SwapId;
    public bool MainInSwap;
    public bool IsGolden;

	public QuadColors Color = QuadColors.Green;
	public bool Falling { get; private set; }
    public bool Flying { get; private set; }
	public bool Dragable { get; private set; }
    public bool Swaping { get; set; }
    public bool IsMoving { get; private set; }
    public bool InMap { get; private set; }
    public bool IsFreezed { get; private set; }
    public bool HaveStar { get; private set; }
    public bool InWorking { get; private set; }

    public MoveDirection MoveDirection;
    /// <summary>
    /// _moveToHoriz and _moveToVert are reused for every slide and shuffle; _moveToNothing drives
    /// the axis that does not move, with equal start and end values.
    /// </summary>
    private EaseAnimations _moveToHoriz = new EaseAnimations(EaseAnimationTypes.EaseOutBack, 0f, 1f, 1f);
    private EaseAnimations _moveToVert = new EaseAnimations(EaseAnimationTypes.EaseOutBack, 0f, 1f, 1f);
    private EaseAnimations _moveToNothing = new EaseAnimations(EaseAnimationTypes.Nothing, 0f, 1f, 1f);
    /// <summary>
    /// Point at whichever of the three animations drives each axis; MoveAnimationUpdate and the End
    /// methods read values through them.
    /// </summary>
    private EaseAnimations _moveCurrX;
    private EaseAnimations _moveCurrY;
    private float _currMoveTime;
    private float _moveTime = 1f;
    private bool _isShuffling;
    private float _shuffleTime = 1f;
    private float _shuffleX;
    private float _shuffleY;

    private bool _terminated;
    private BotWorld _bot;
    private bool _onDie;

    private System.Action<BlockWorld> _onSwapEndFunction;
    private System.Action<BlockWorld> _onShuffleInEndFunction;
    private System.Action _currentShuffleEndFn;

    public int X;
    public int Y;
    public int FakeX;
    public int FakeY;

    public GameObject Particles;
    public GameObject Explosion;
    public GameObject GoldSpawn;
    public GameObject CubeFreeze;
    public GameObject CubeFreezeParticles;
    public GameObject Star;

    private bool _unFreezeAnimation;
    private float _unFreezeTime = 1f;
    private float _unFreezeCurrTime = 1f;

    /// <summary>
    /// Seconds of gold particles after SetAsGold, and seconds between Boom and Terminate.
    /// </summary>
    private float _timeToGoldEnd = 3f;
    private float _timeToDeath = 3f;

    private int _goldRotateDir = 1;
    private float _goldRotateTime = 0.6f;
    private float _goldRotateLeftTime = 0.6f;
    private float _goldRotateCurrTime = 0f;

    private int _starRotateDir = 1;
    private float _starRotateTime = 0.6f;
    private float _starRotateLeftTime = 0.6f;
    private float _starRotateCurrTime = 0f;

    public bool Enabled = true;

    //Fly
    private float _flySpeed = 18f;
    /// <summary>
    /// Distance travelled while flying, growing by _flySpeed (18 units per second);
    /// UpdateFramePosition maps it onto the waypoint path.
    /// </summary>
    private float m_currentDistance = 0f;

    private Vector3 currentPosition;
    /// <summary>
    /// Five waypoints built in PrepareToFly; entries 3 and 4 follow the bot.
    /// </summary>
    private List<Vector3> targetPosition;
    private Vector3 startPosition;

    private ParticleSystem _ps;
    private ParticleSystem _goldPs;
    private Renderer _renderer;

    /// <summary>
    /// Unity constructs the component itself. These defaults keep the block non-draggable until
    /// Init, and they point the current animations at real objects so the first Stop calls in a
    /// move have targets.
    /// </summary>
    public BlockWorld()
    {
        Dragable = false;
        Falling = false;
        SwapId = 0L;
        Swaping = false;
        InMap = true;
        IsMoving = false;
        IsFreezed = false;
        HaveStar = false;
        InWorking = false;
        _moveCurrX = _moveToHoriz;
        _moveCurrY = _moveToVert;
        _currentShuffleEndFn = EndMoveInShuffle;
    }

    void Start () 
    {
        m_currentDistance = 0f;
        currentPosition = this.gameObject.transform.position;
        // _startScale doubles as the shrinking size while Falling; _smallScale is 90 percent of
        // it, e.g. 1.0 gives 0.9, and is used for small moves.
        _startScale = this.gameObject.transform.localScale.x;
        _smallScale = _startScale * 0.9f; 
        _ps = Particles.GetComponent<ParticleSystem>();
        _renderer = this.gameObject.GetComponent<Renderer>();
        _goldPs = GoldSpawn.GetComponent<ParticleSystem>();
    }

    private float _startScale;
    private float _smallScale;

    public void Init(LevelController level, QuadColors color, int x, int y, bool isFreezed = false)
    {
        _levelController = level;

        // Every block shuffles to the world position of cell (3,3), cached here on each Init.
        var coordShuffle = _levelController.GetRealBlockPosition(3, 3);
        _shuffleX = coordShuffle.x;
        _shuffleY = coordShuffle.y;

        this.Id = System.Guid.NewGuid();
        Color = color;
        X = FakeX = x;
        Y = FakeY = y;
        // Clears the flying flag and turns the trail particles off, so Init leaves the block
        // grounded.
        StopFly();

        SetColor(this.Color);
        SetAsFreezed(isFreezed);
        Dragable = true;
    }


    public void SetColor(QuadColors color)
    {
        Color = color;
        this.gameObject.renderer.material.mainTexture = _levelController.GetBlockTexture(Color);
    }

    public void SetAsWorked()
    {
        InWorking = true;
        Dragable = false;
    }

    private void SetAsFreezed(bool freeze)
    {
        IsFreezed = freeze;
        CubeFreeze.SetActive(freeze);
    }

    public void Freezing()
    {
        SetAsFreezed(true);
    }

    /// <summary>
    /// Besides removing the ice, this undoes SetAsWorked by clearing InWorking and restoring
    /// Dragable. It also starts a one-second particle effect that Update switches off.
    /// </summary>
    public void UnFreeze()
    {
        SetAsFreezed(false);
        InWorking = false;
        Dragable = true;
        _unFreezeAnimation = true;
        _unFreezeCurrTime = _unFreezeTime;
        CubeFreezeParticles.SetActive(true);
    }

    /// <summary>
    /// Sends the block to the shared shuffle point with EaseOut; Update calls EndMoveInShuffle once
    /// _shuffleTime has passed. The block stays non-draggable until MoveBlockFromShuffle finishes.
    /// </summary>
    public void MoveBlockToShuffle(float moveTime, System.Action<BlockWorld> onEndFunction)
    {
        Dragable = false;
        _isShuffling = true;
        _currMoveTime = 0f;
        _shuffleTime = moveTime;
        _currentShuffleEndFn = EndMoveInShuffle;
        _onShuffleInEndFunction = onEndFunction;

        // Stop the running axis animations before the shared objects receive new data.
        _moveCurrX.Stop(true);
        _moveCurrY.Stop(true);

        // Starts from the current transform, so a block stopped mid-move travels from where it
        // stands.
        _moveToHoriz.SetAnimationData(this.transform.position.x, _shuffleX, moveTime);
        _moveToVert.SetAnimationData(this.transform.position.y, _shuffleY, moveTime);

        _moveCurrX = _moveToHoriz;
        _moveCurrY = _moveToVert;
        _moveCurrX.SetAnimationType(EaseAnimationTypes.EaseOut);
        _moveCurrY.SetAnimationType(EaseAnimationTypes.EaseOut);

        _moveCurrX.Start();
        _moveCurrY.Start();
    }

    /// <summary>
    /// Snaps to the animation values, restores full scale and reports to the callback, but leaves
    /// Dragable false.
    /// </summary>
    private void EndMoveInShuffle()
    {
        _isShuffling = false;
        _currMoveTime = 0f;
        this.gameObject.transform.localScale = new Vector3(_startScale, _startScale, _startScale);

        _moveCurrX.Stop(true);
        _moveCurrY.Stop(true);
        this.transform.position = new Vector3(_moveCurrX.Value, _moveCurrY.Value, this.transform.position.z);

        if (_onShuffleInEndFunction != null)
        {
            _onShuffleInEndFunction.Invoke(this);
        }
    }

    /// <summary>
    /// Returns the block from the shuffle point to the world position of its current X and Y using
    /// EaseOutBack; EndMoveOutShuffle then restores Dragable.
    /// </summary>
    public void MoveBlockFromShuffle(float moveTime, System.Action<BlockWorld> onEndFunction)
    {
        Dragable = false;
        _isShuffling = true;
        _currMoveTime = 0f;
        _shuffleTime = moveTime;
        _currentShuffleEndFn = EndMoveOutShuffle;
        // Both shuffle directions store their callback in the same field, so starting one replaces
        // the other's pending callback.
        _onShuffleInEndFunction = onEndFunction;

        _moveCurrX.Stop(true);
        _moveCurrY.Stop(true);

        var pos = _levelController.GetRealBlockPosition(X, Y);

        _moveToHoriz.SetAnimationData(this.transform.position.x, pos.x, moveTime);
        _moveToVert.SetAnimationData(this.transform.position.y, pos.y, moveTime);

        _moveCurrX = _moveToHoriz;
        _moveCurrY = _moveToVert;
        _moveCurrX.SetAnimationType(EaseAnimationTypes.EaseOutBack);
        _moveCurrY.SetAnimationType(EaseAnimationTypes.EaseOutBack);

        _moveCurrX.Start();
        _moveCurrY.Start();
    }

    private void EndMoveOutShuffle()
    {
        _isShuffling = false;
        Dragable = true;
        _currMoveTime = 0f;
        this.gameObject.transform.localScale = new Vector3(_startScale, _startScale, _startScale);

        _moveCurrX.Stop(true);
        _moveCurrY.Stop(true);
        this.transform.position = new Vector3(_moveCurrX.Value, _moveCurrY.Value, this.transform.position.z);

        if (_onShuffleInEndFunction != null)
        {
            _onShuffleInEndFunction.Invoke(this);
        }
    }

    /// <summary>
    /// Slides the block indexPos cells along direction; an Idle direction does nothing.
    /// </summary>
    public void MoveBlock(MoveDirection direction, int indexPos, float blockStep, float moveTime, bool isSmall, System.Action<BlockWorld> onEndFunction)
    {
        if (direction == MoveDirection.Idle)
        {
            return;
        }

        // A new move finishes the running one first. That snaps the block to the animation's
        // current position and fires the old callback, so the new start values are read from a
        // settled transform.
        if (IsMoving)
        {
            EndMove();
        }

        IsMoving = true;
        Dragable = false;
        MoveDirection = direction;
        _onSwapEndFunction = onEndFunction;
        _moveTime = moveTime;

        var dir = direction.VectorDirection();
        // The grid cell is updated when the move starts, not when it ends: with a direction vector
        // of (1,0) and indexPos 2, a block at (3,4) is registered at (5,4) at once.
        var targetX = X + (int)dir.x * indexPos;
        var targetY = Y + (int)dir.y * indexPos;
        _levelController.SetBlockInMap(this, targetX, targetY);

        // Distance in world units, e.g. indexPos 2 with a blockStep of 1.5 gives 3.
        blockStep = indexPos * blockStep;
        if (isSmall)
        {
            // EndMove restores _startScale after a small move.
            this.gameObject.transform.localScale = new Vector3(_smallScale, _smallScale, _smallScale);
        }

        if (direction == MoveDirection.Right)
        {
            _moveToHoriz.SetAnimationData(this.transform.position.x, this.transform.position.x + blockStep, moveTime);
            // The unmoving axis still gets data with identical start and end, so
            // MoveAnimationUpdate can advance both axes the same way.
            _moveToNothing.SetAnimationData(this.transform.position.y, this.transform.position.y, moveTime);
            _moveCurrX = _moveToHoriz;
            _moveCurrY = _moveToNothing;
        }
        else if (direction == MoveDirection.Left)
        {
            _moveToHoriz.SetAnimationData(this.transform.position.x, this.transform.position.x - blockStep, moveTime);
            _moveToNothing.SetAnimationData(this.transform.position.y, this.transform.position.y, moveTime);
            _moveCurrX = _moveToHoriz;
            _moveCurrY = _moveToNothing;
        }
        else if (direction == MoveDirection.Up)
        {
            _moveToNothing.SetAnimationData(this.transform.position.x, this.transform.position.x, moveTime);
            _moveToVert.SetAnimationData(this.transform.position.y, this.transform.position.y + blockStep, moveTime);
            _moveCurrX = _moveToNothing;
            _moveCurrY = _moveToVert;
        }
        else if (direction == MoveDirection.Down)
        {
            _moveToNothing.SetAnimationData(this.transform.position.x, this.transform.position.x, moveTime);
            _moveToVert.SetAnimationData(this.transform.position.y, this.transform.position.y - blockStep, moveTime);
            _moveCurrX = _moveToNothing;
            _moveCurrY = _moveToVert;
        }

        _moveCurrX.SetAnimationType(EaseAnimationTypes.EaseOutBack);
        _moveCurrY.SetAnimationType(EaseAnimationTypes.EaseOutBack);

        _moveCurrX.Start();
        _moveCurrY.Start();
    }

    private void EndMove()
    {
        IsMoving = false;
        Dragable = true;
        _currMoveTime = 0f;
        this.gameObject.transform.localScale = new Vector3(_startScale, _startScale, _startScale);

        _moveCurrX.Stop(true);
        _moveCurrY.Stop(true);
        this.transform.position = new Vector3(_moveCurrX.Value, _moveCurrY.Value, this.transform.position.z);

        if (_onSwapEndFunction != null)
        {
            _onSwapEndFunction.Invoke(this);
        }
    }

    /// <summary>
    /// Advances both axis animations and writes their values to x and y, keeping z.
    /// </summary>
    private void MoveAnimationUpdate(float deltaTime)
    {
        _moveCurrX.Update(deltaTime);
        _moveCurrY.Update(deltaTime);

        this.transform.position = new Vector3(_moveCurrX.Value, _moveCurrY.Value, this.transform.position.z);
    }

    private void PrepareToFly()
    {
        // The block leaves the grid before it either flies or falls.
        _levelController.FreeBlockMap(this);

        currentPosition = this.gameObject.transform.position;
        startPosition = currentPosition;

        _bot = _levelController.GetNearestBot(this.Color);
        // With no bot of the block's color, the block falls instead: Update shrinks it and then
        // terminates it.
        if (_bot == null)
        {
            Falling = true;
            _levelController.BlockFalling(this);
            return;
        }

        QuadLife.GameLogic.BotSetAsTarget(this, _bot);

        var botPos = _bot.Position;

        targetPosition = new List<Vector3>();
        // Waypoints are: the start; 1 up and 2.6 toward lower z; 2 up and 4 toward lower z; 1
        // below the bot and 2.8 toward lower z; then the bot itself. The first three stay fixed,
        // and UpdateTargetPos refreshes the last two.
        targetPosition.Add(new Vector3(currentPosition.x, currentPosition.y, currentPosition.z));
        targetPosition.Add(new Vector3(currentPosition.x, currentPosition.y + 1f, currentPosition.z - 2.6f));
        targetPosition.Add(new Vector3(currentPosition.x, currentPosition.y + 2f, currentPosition.z - 4f));
        targetPosition.Add(new Vector3(botPos.x, botPos.y - 1f, botPos.z - 2.8f));
        targetPosition.Add(new Vector3(botPos.x, botPos.y, botPos.z));
    }

    public void StartFly()
    {
        // A block already flying or falling ignores the call, so the star is collected and the
        // grid freed only once.
        if (Flying || Falling)
        {
            return;
        }

        Dragable = false;
        InMap = false;
        // A carried star is collected and reported before the block leaves.
        CollectStar();
        PrepareToFly();

        if (_bot == null)
        {
            return;
        }

        // Places the block at the path's current point before Flying is set.
        UpdateTargetPos();
        UpdateFramePosition();

        Flying = true;
        Particles.SetActive(true);
    }

    private void StopFly()
    {
        Flying = false;
        Particles.SetActive(false);
    }

    private void UpdateTargetPos()
    {
        // Once the bot is disabled or dead, the last two waypoints stay where it was and the block
        // finishes its path there.
        if (_bot == null || !_bot.Enabled || !_bot.Alive)
        {
            return;
        }

        var botPos = _bot.Position;

        targetPosition[3] = new Vector3(botPos.x, botPos.y - 1f, botPos.z - 2.8f);
        targetPosition[4] = new Vector3(botPos.x, botPos.y, botPos.z);
    }

    /// <summary>
    /// Hides the block and shows the explosion; _onDie makes Update count down _timeToDeath before
    /// Terminate. Damage goes to the bot only if it is still enabled and alive; otherwise the block
    /// is reported as falling.
    /// </summary>
    private void Boom()
    {
        Enabled = false;
        Flying = false;

        Explosion.SetActive(true);
        _ps.loop = false;
        _ps.Stop(true);
        _renderer.enabled = false;
        _onDie = true;
        
        if (_bot != null && _bot.Enabled && _bot.Alive)
        {
            _levelController.BlockAttackToBot(this, _bot);
        }
        else
        {
            _levelController.BlockFalling(this);
        }

    }

    /// <summary>
    /// Finds the segment by comparing m_currentDistance with each waypoint's straight-line distance
    /// from startPosition, not the length along the path. Waypoint 1 is sqrt(1 + 2.6²) ≈ 2.79 from
    /// the start and waypoint 2 is sqrt(4 + 16) ≈ 4.47. So at a travelled distance of 3.6 the
    /// segment is 1 to 2, and the fraction is (3.6 − 2.79) / (4.47 − 2.79) ≈ 0.48.
    /// </summary>
    private void UpdateFramePosition()
    {
        float moveSpeed = 4.0f;
        int targetPositionIndex = 0;
        while (Vector3.Distance(startPosition, targetPosition[targetPositionIndex + 1]) < m_currentDistance)
        {
            targetPositionIndex++;
            // Passing the last waypoint triggers Boom and keeps the index on the final segment;
            // Vector3.Lerp clamps the fraction at 1, so the block rests on the bot.
            if (targetPositionIndex >= targetPosition.Count - 1)
            {
                Boom();
                targetPositionIndex--;
                break;
            }
        }

        float previousTargetDistance = m_currentDistance - Vector3.Distance(startPosition, targetPosition[targetPositionIndex]);
        float segmentFraction = previousTargetDistance / (Vector3.Distance(startPosition, targetPosition[targetPositionIndex + 1]) - Vector3.Distance(startPosition, targetPosition[targetPositionIndex]));

        var lastPos = this.gameObject.transform.position;
        this.gameObject.transform.position = Vector3.Lerp(targetPosition[targetPositionIndex], targetPosition[targetPositionIndex + 1], segmentFraction);
        var lookPos = this.gameObject.transform.position - lastPos;
        // LookRotation needs a non-zero direction, so a frame without movement keeps the old
        // rotation.
        if (lookPos == Vector3.zero)
            return;

        var targetRotation = Quaternion.LookRotation(lookPos, Vector3.forward);
        // Turns toward the travel direction with Vector3.forward as up, closing 4 × deltaTime of
        // the gap per frame.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(targetRotation.eulerAngles.x, targetRotation.eulerAngles.y, targetRotation.eulerAngles.z), moveSpeed * Time.deltaTime);
    }

    public void SetAsGold()
    {
        IsGolden = true;
        Color = QuadColors.Gold;
        SetAsFreezed(false);
        CollectStar();

        this.GetComponent<Renderer>().material.mainTexture = _levelController.GetBlockGoldenTexture();
        // The first swing lasts half a period, 0.3 s, so at 60 degrees per second the block rocks
        // between +18 and −18 degrees around its start.
        _goldRotateLeftTime = _goldRotateTime / 2f;
        GoldSpawn.SetActive(true);
        _goldPs.Play();
    }

    private void DestroyGoldAnimation()
    {
        _goldPs.Stop();
        GoldSpawn.SetActive(false);
    }

    /// <summary>
    /// Only sets Falling, so Update shrinks and then terminates the block.
    /// </summary>
    public void StartGolderFly()
    {
        Falling = true;
    }

    public void PlaceStar()
    {
        HaveStar = true;
        Star.SetActive(true);
    }

    /// <summary>
    /// Collecting reports to the level controller, while StealStar removes the star without
    /// reporting.
    /// </summary>
    private void CollectStar()
    {
        if (!HaveStar)
        {
            return;
        }

        TakeOffStar();
        _levelController.CollectedStar();
    }

    public void StealStar()
    {
        TakeOffStar();
    }

    private void TakeOffStar()
    {
        if (!HaveStar)
        {
            return;
        }

        HaveStar = false;
        Star.SetActive(false);
    }

    public void Terminate()
    {
        // Guarded so that repeated calls delete and destroy the block only once.
        if (_terminated)
        {
            return;
        }

        _terminated = true;

        // Deactivated first because GameObject.Destroy takes effect only at the end of the frame.
        this.gameObject.SetActive(false);
        _levelController.DeleteBlock(this);
        GameObject.Destroy(this.gameObject);
    }

    void Update ()
    {
        // Every block state and timer advances in this method, so a paused or ended level freezes
        // them all.
        if (_levelController.IsPaused || _levelController.IsLevelEnded)
        {
            return;
        }

        // Blocks at y of 12.5 or above are hidden unless flying, and an exploded block stays hidden.
        _renderer.enabled = !_onDie;

        if (!Flying)
        {
            if (this.transform.position.y >= 12.5f)
            {
                _renderer.enabled = false;
            }
        }

        // An exploded block does nothing else until its three-second timer ends.
        if (_onDie)
        {
            _timeToDeath -= Time.deltaTime;
            if (_timeToDeath <= 0f)
            {
                _onDie = false;
                Terminate();
            }
            return;
        }

        if (Flying)
        {
            UpdateTargetPos();

            m_currentDistance += _flySpeed * Time.deltaTime;
            UpdateFramePosition();
        }
        else if (Falling)
        {
            // Shrinks by 10 units of scale per second, so a scale of 1 vanishes after about 0.1 s.
            _startScale -= Time.deltaTime * 10f;
            this.transform.localScale = new Vector3(_startScale, _startScale, _startScale);
            if (_startScale < 0f)
            {
                Terminate();
                return;
            }
        } else if (IsMoving)
        {
            // _currMoveTime is shared by slides and shuffles, and each End method resets it to
            // zero.
            _currMoveTime += Time.deltaTime;
            if (_currMoveTime >= _moveTime)
            {
                EndMove();
            }

            MoveAnimationUpdate(Time.deltaTime);
        }
        else if (_isShuffling)
        {
            _currMoveTime += Time.deltaTime;
            if (_currMoveTime >= _shuffleTime)
            {
                // Runs EndMoveInShuffle or EndMoveOutShuffle, whichever the last shuffle call
                // selected.
                _currentShuffleEndFn();
            }

            MoveAnimationUpdate(Time.deltaTime);
        }

        if (IsGolden)
        {
            _goldRotateCurrTime += Time.deltaTime;
            if (_goldRotateCurrTime >= _goldRotateLeftTime)
            {
                _goldRotateLeftTime = _goldRotateTime;
                _goldRotateDir = -_goldRotateDir;
                _goldRotateCurrTime = 0f;
            }
            
            const float rotSpeed = 60f;
            this.transform.Rotate(0f, rotSpeed * _goldRotateDir * Time.deltaTime, 0f);

            // Counts down only while positive, so the gold particles stop once, after three
            // seconds of unpaused play as a gold block.
            if (_timeToGoldEnd > 0f)
            {
                _timeToGoldEnd -= Time.deltaTime;
                if (_timeToGoldEnd <= 0f)
                {
                    DestroyGoldAnimation();
                }
            }
        }

        if (_unFreezeAnimation)
        {
            // Ends the one-second unfreeze particle effect started by UnFreeze.
            _unFreezeCurrTime -= Time.deltaTime;
            if (_unFreezeCurrTime <= 0f)
            {
                _unFreezeAnimation = false;
                CubeFreezeParticles.SetActive(false);
            }
        }

        if (HaveStar)
        {
            _starRotateCurrTime += Time.deltaTime;
            if (_starRotateCurrTime >= _starRotateLeftTime)
            {
                // Unlike gold, the first swing is a full 0.6 s, so at 40 degrees per second the
                // star rocks between its start and +24 degrees around z.
                _starRotateLeftTime = _starRotateTime;
                _starRotateDir = -_starRotateDir;
                _starRotateCurrTime = 0f;
            }
            
            const float rotSpeed = 40f;
            Star.transform.Rotate(0f, 0f, rotSpeed * _starRotateDir * Time.deltaTime);
        }
    }
}
