/*
 * Shows a hint arrow after the caller has ticked UpdateArrow for ten seconds without calling
 * ResetTimer, which hides it and restarts the count. UpdateArrow is driven from outside because
 * hiding deactivates the GameObject, and Unity does not run Update on inactive objects. While
 * visible, Update bobs the arrow along z and spins it around y at 30 degrees per second.
 */
using UnityEngine;

public class HelpArrow : MonoBehaviour 
{
    private bool _isVisible = false;
    private float _helpCurrTime = 0f;
    private float _helpTotalTime = 10f;
    private Vector3 _position;

    private float _bobCurrTime = 0f;
    private int _bobDir = -1;
    private float _bobTime = 0.2f;
    private float _bobLeftTime = 0.2f;
	
    public HelpArrow()
    {

    }

	void Start ()
    {
	}

    public void ResetTimer()
    {
        _helpCurrTime = 0f;
        HideArrow();
    }

    public void SetPosition(Vector3 pos)
    {
        _position = pos;
        // z is fixed at 6.5 whatever point is given.
        _position.z = 6.5f;
        this.transform.position = _position;
    }

    private void ShowArrow()
    {
        _isVisible = true;
        this.gameObject.SetActive(_isVisible);
    }

    private void HideArrow()
    {
        _isVisible = false;
        this.gameObject.SetActive(_isVisible);
    }

	void Update ()
    {
	    if (_isVisible)
	    {
	        _bobCurrTime += Time.deltaTime;
	        if (_bobCurrTime >= _bobLeftTime)
	        {
	            _bobLeftTime = _bobTime;
	            _bobDir = -_bobDir;
	            _bobCurrTime = 0f;
	        }
            
	        const float bobSpeed = 2f;
            // Moves at 2 units per second for 0.2 s each way, so the arrow swings 0.4 units in z.
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + bobSpeed * _bobDir * Time.deltaTime);

	        const float rot = 30f;
            this.transform.Rotate(0f, rot * Time.deltaTime, 0f);
	    }
	}

    public void UpdateArrow()
    {
        _helpCurrTime += Time.deltaTime;
        if (_helpCurrTime >= _helpTotalTime && !_isVisible)
        {
            ShowArrow();
        }
    }
}
