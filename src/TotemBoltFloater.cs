/*
 * Flies an object in a straight line from where Init finds it to a target at FlySpeed units per
 * second, turning it toward its motion. On arrival it hides the object, stops its particles, calls
 * OnEnd once and destroys it two seconds later. Subclasses change FlySpeed or override OnEnd to
 * apply their effect.
 */
using UnityEngine;

public class TotemBoltFloater : MonoBehaviour 
{
    public GameObject Particles;

    private ParticleSystem _ps;

    protected LevelController LevelController;
    protected BlockWorld Block;
    //Скорость полета
    protected float FlySpeed = 14;
    private float _timeToDie = 2;

    private float m_currentDistance;
    private float m_fullDistance;
    private Vector3 _startPosition;
    private Vector3 _targetPosition;

    private bool _inTarget;

    private void Start()
    {
            this._ps = Particles.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Задает конечный пункт
    /// </summary>
    /// <param name="targetPosition"></param>
    public void Init(LevelController levelController, BlockWorld block, Vector3 targetPosition)
    {
        this.LevelController = levelController;
        this.Block = block;
        this._inTarget = false;
        this.m_currentDistance = 0;
        this._startPosition = this.gameObject.transform.position;
        this._targetPosition = targetPosition;
        // Init must come before the first Update; with zero distance the first Update reaches the
        // target at once, so UpdateFramePosition never divides by zero.
        this.m_fullDistance = Vector3.Distance(this._startPosition, this._targetPosition);
    }

    private void UpdateFramePosition()
    {
        // Fraction of the path covered, e.g. a 7 unit path at speed 14 gives 0.5 after 0.25
        // seconds.
        float relDist = m_currentDistance / m_fullDistance;

        Vector3 previousPos = this.gameObject.transform.position;

        this.gameObject.transform.position = Vector3.Lerp(this._startPosition, this._targetPosition, relDist);

        var motion = this.gameObject.transform.position - previousPos;

        if (motion == Vector3.zero)
            return;

        var target = Quaternion.LookRotation(motion, Vector3.forward);
        var speed = 1;

        // A Slerp factor of deltaTime turns the object gradually instead of snapping it to the
        // motion direction.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(target.eulerAngles.x, target.eulerAngles.y, target.eulerAngles.z), speed * Time.deltaTime);
    }

    private void Boom()
    {
        // Setting this first makes later Update calls only count down to destruction, so OnEnd
        // runs once.
        this._inTarget = true;
        this.gameObject.renderer.enabled = false;
        this._ps.Stop();
        this.OnEnd();
    }

    public virtual void OnEnd()
    {

    }

    private void Update()
    {
        if (this._inTarget)
        {
            this._timeToDie -= Time.deltaTime;
            if (this._timeToDie <= 0)
            {
                Destroy(this.gameObject);
            }
            return;
        }

        m_currentDistance += FlySpeed * Time.deltaTime;

        if (m_currentDistance >= m_fullDistance)
        {
            this.Boom();
        }
        else
        {
            UpdateFramePosition();
        }
    }
}
