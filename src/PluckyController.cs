using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The runner: turns its plucky's root round the ring's centre. A player waits for a tap, runs
/// twice as fast while held, scores a loop each full turn and dies on meeting an enemy; an enemy
/// runs from the start.
/// </summary>
public class PluckyController : MonoBehaviour
{
    // How close, in degrees, a player and an enemy meet.
    const float MeetAngle = 10f;

    public GameController controller;
    public bool Reversed;
    public bool ReverseAnimation;
    public bool IsEvil;
    public float Speed = 120f;
    public PluckyDirection Direction = PluckyDirection.Right;

    List<GameObject> _evils;
    bool _started;
    bool _stopped;
    float _runAngle;

    void Start()
    {
        // A player placed in the scene is handed no list: it takes the shared one.
        if (!IsEvil && _evils == null)
        {
            _evils = controller.mainController.GetEvilList();
        }

        // The player across the device sees its plucky the other way round.
        if (ReverseAnimation)
        {
            GetComponent<RootPluckyController>().PluckySource.transform.localScale = new Vector3(-1f, -1f, 1f);
        }
    }

    void Update()
    {
        if (_stopped)
            return;

        if (!IsEvil && !_started)
        {
            // A player starts on the release of a touch.
            if (!HasOwnTouch(true))
                return;
            _started = true;
        }

        float step = Speed * Time.deltaTime;
        if (!IsEvil && HasOwnTouch(false))
        {
            step *= 2f;
        }

        Vector3 angles = transform.eulerAngles;
        angles.z += Direction == PluckyDirection.Left ? step : -step;
        transform.eulerAngles = angles;

        if (IsEvil)
            return;

        _runAngle += step;
        if (_runAngle >= 360f)
        {
            _runAngle -= 360f;
            controller.LoopFinish();
        }

        foreach (GameObject evil in _evils)
        {
            if (Mathf.Abs(Mathf.DeltaAngle(evil.transform.eulerAngles.z, angles.z)) < MeetAngle)
            {
                MakeDeath();
                controller.Died();
                return;
            }
        }
    }

    /// <summary>
    /// A touch released (or else one held) that belongs to this player: any touch in one-player,
    /// in two-player only those on its own half of the screen (the top half when Reversed).
    /// </summary>
    bool HasOwnTouch(bool released)
    {
        foreach (Touch t in Input.touches)
        {
            bool ownHalf = controller.Single || (t.position.y > Screen.height / 2f) == Reversed;
            if (ownHalf && (t.phase == TouchPhase.Ended) == released)
                return true;
        }
        return false;
    }

    public void StartImmidiatly()
    {
        _started = true;
    }

    public void SetEvils(List<GameObject> evils)
    {
        _evils = evils;
    }

    public void MakeDeath()
    {
        Stop();
    }

    public void Stop()
    {
        _stopped = true;
        Destroy(gameObject);
    }
}
