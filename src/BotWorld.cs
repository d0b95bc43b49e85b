/*
 * Moves an enemy bot left along x at Speed each frame until it reaches GameLogic.BotMinPositionX,
 * where it damages the castle and removes itself. HitPoint is the bot's real health, lowered by
 * Boom. HitPointOnDamage is lowered earlier by BlockSetAsTarget as blocks choose the bot, so
 * AliveAsTarget turns false once enough damage is already on its way. Freezing pauses movement for
 * an accumulated time. The hit point bar is updated here but drawn only when Draw is called from
 * outside.
 */
using UnityEngine;
using IxroNia.Controls;

public class BotWorld : MonoBehaviour
{
    private LevelController _levelController;
    
    public bool Alive = true;
    public bool Enabled = true;
    public QuadColors Color = QuadColors.White;
    public float Speed = 1f;
    public int HitPoint = 3;
    public int HitPointOnDamage = 3;
    public float Damage = 1f;

    public bool AliveAsTarget
    {
        get { return HitPointOnDamage > 0; }
    }

    public float PositionX
    {
        get { return this.transform.position.x; }
    }

    public Vector3 Position
    {
        get { return this.transform.position; }
    }

    private float _timeFreezed;
    private BotHitPointBar _hpBar;

    private Animation _animation;

    // Use this for initialization
    void Start ()
    {
    }

    public void Init(LevelController level, QuadColors color, float speed, int hp, float damage)
    {
        _levelController = level;
        
        Color = color;
        Speed = speed;
        HitPoint = hp;
        HitPointOnDamage = HitPoint;
        Damage = damage;
        Vector2 barOffset = new Vector2(0f, 1.4f);
        _hpBar = new BotHitPointBar(hp, barOffset, color.GetColor());

        _animation = GetComponent<Animation>();
    }

    public void PlayAnimation()
    {
        _animation.Play();
    }

    public void StopAnimation()
    {
        _animation.Stop();
    }

    public void SetBotAnimation(bool isPLay)
    {
        if (isPLay)
        {
            PlayAnimation();
        }
        else
        {
            StopAnimation();
        }
    }

    public void BlockSetAsTarget(int damage)
    {
        HitPointOnDamage -= damage;
        // Clamped at zero, e.g. 1 reserved point minus 3 gives 0.
        HitPointOnDamage = (HitPointOnDamage >= 0) ? HitPointOnDamage : 0;
    }

    public void BotFreeze(float time)
    {
        // Update can leave a small negative remainder, which is dropped so the new freeze gets its
        // full time, e.g. −0.02 plus 2 gives 2.
        if (_timeFreezed < 0f)
        {
            _timeFreezed = 0f;
        }

        _timeFreezed += time;
    }

    public void Boom(int damage)
    {
        HitPoint -= damage;
        HitPoint = (HitPoint >= 0)? HitPoint : 0;

        // Alive guards the controller notice, so a second Boom after death does not report the bot
        // twice.
        if (HitPoint <= 0 && Alive)
        {
            Alive = false;
            Speed = 0f;
            _levelController.BotTerminated(this);
            BotDiyingAnimation();
        }
    }

    private void BotDiyingAnimation()
    {
        Terminate();
    }

    private void ReachCastle()
    {
        Alive = false;
        _levelController.BotDamagedCastle(this);
        ReachCastleAnimation();
    }

    private void ReachCastleAnimation()
    {
        Terminate();
    }

    private void Terminate()
    {
        // Enabled guards against running DeleteBot and Destroy twice.
        if (!Enabled)
        {
            return;
        }

        Enabled = false;
        this.gameObject.SetActive(false);
        _levelController.DeleteBot(this);
        GameObject.Destroy(this.gameObject);
    }

    private void Update ()
    {
        if (_levelController.IsPaused || _levelController.IsLevelEnded)
        {
            return;
        }

        if (!Alive)
        {
            return;
        }

        if (_timeFreezed <= 0f)
        {
            float reqX = this.transform.position.x - Speed * Time.deltaTime;
            // At the limit x is clamped and ReachCastle marks the bot dead and terminates it; the
            // clamped position is still written this frame.
            if (reqX <= QuadLife.GameLogic.BotMinPositionX)
            {
                reqX = QuadLife.GameLogic.BotMinPositionX;
                ReachCastle();
            }
            this.transform.position = new Vector3(reqX, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            _timeFreezed -= Time.deltaTime;
        }

        _hpBar.HitPoints = HitPoint;
        _hpBar.BotPosition = this.transform.position;
        _hpBar.Update(Time.deltaTime);
    }

    public void Draw()
    {
        if (!Alive)
        {
            return;
        }

        _hpBar.Draw();
    }
}
