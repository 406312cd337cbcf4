/*
 * Coordinates a two-player round across two GameController and two UIGameController instances.
 * Death ends both sides and their UI. Update then waits for a touch release to reset the views,
 * and for a further release to start both sides again. A finger still down at death is remembered,
 * so its release is ignored.
 */
using UnityEngine;
using System.Linq;

public class MultiController : MonoSingleton<MultiController>
{
    public GameController controller1;
    public GameController controller2;

    public UIGameController ui1;
    public UIGameController ui2;

    bool _touched;

    bool _dead;

    bool _notStarted;

    public void Death()
    {
        ui1.OnDeath();
        ui2.OnDeath();

        controller1.StopWinner();
        controller2.StopWinner();

        _dead = true;
        // A finger held at death is flagged, so lifting it does not count as the reset tap.
        if (Input.touches.Count() > 0)
        {
            _touched = true;
        }

        // Set here so that, once the views are reset, the next release starts play.
        _notStarted = true;
    }

    public void ResetViews()
    {
        ui1.ResetViews();
        ui2.ResetViews();
    }

    public void StartPlay()
    {
        controller1.ImmidiateStart();
        controller2.ImmidiateStart();
    }

    void Update()
    {
        // After death, the first release other than the held one resets the views.
        if (_dead)
        {
            if (Input.touches.Count() > 0)
            {
                Touch t = Input.touches[0];
                if (t.phase == TouchPhase.Ended)
                {
                    if (_touched)
                    {
                        _touched = false;
                        return;
                    }
                    if (_dead)
                    {
                        _dead = false;
                        _notStarted = true;
                        ResetViews();
                    }
                }
            }
        }
        else
        {
            // Before start, a release of the first touch starts both controllers.
            if (_notStarted)
            {
                if (Input.touches.Count() > 0)
                {
                    Touch t = Input.touches[0];
                    if (t.phase == TouchPhase.Ended)
                    {
                        _notStarted = false;
                        StartPlay();
                    }
                }
            }
        }
    }
}
