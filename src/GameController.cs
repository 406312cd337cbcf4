/*
 * Runs one player's side of a round: it spawns that player's plucky and the evil ones, counts
 * finished loops, and reports loops, spawns and death through events. GeneratePlucky starts a
 * round by emptying the shared evil list with MainGameController.StopAll, then spawns a first evil
 * in single play or on the reversed side. LoopFinish raises the loop count and spawns another evil
 * at the counts in _evilBornLoops. After Died or StopWinner sets PlayerOneDied, Update waits for a
 * touch release or Space before starting the next round.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
    public delegate void OnEventLoop(int loopChange);
    public delegate void OnEventEvilBorn(GameObject evil);
    public delegate void OnDieEvent(int score);

    public event OnEventLoop OnLoopChange;
    public event OnEventEvilBorn OnEvilBorn;
    public event OnEventEvilBorn OnPluckyBorn;
    public event OnDieEvent OnDie;

    int _inGameLoops;

    public GameObject RootForPlucky;
    public GameObject PrototypePlucky;

    public GameObject RootForEvil;
    public GameObject PrototypeEvilPlucky;

    public UIGameController UiGame;

    /// <summary>
    /// Flipped on every spawn, player and evil alike, so successive pluckies alternate between Left
    /// and Right.
    /// </summary>
    PluckyDirection _lastDirection;

    /// <summary>
    /// Loop counts at which an extra evil appears; after the first gap of 4, the gaps grow by three
    /// each time (6, 9, 12 and so on).
    /// </summary>
    List<int> _evilBornLoops = new List<int> { 0, 4, 10, 19, 31, 46, 64, 85, 109, 136, 166, 199 };

    public bool PlayerOneDied;
    public bool Reverse;
    public bool Single;
    /// <summary>
    /// Marks a finger that was down at death, so its release is swallowed instead of restarting at
    /// once.
    /// </summary>
    public bool _touched;

    public MainGameController mainController;
    public PluckyController _plController;

    /// <summary>
    /// -1 means the LC preference has not yet been read this session.
    /// </summary>
    int _LevelCompleteCount = -1;

    public void Initiate()
    {
        GenerateEvilPlucky(0);
    }

    public void LoopFinish()
    {
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.PlaySFX("flag");
        }

        _inGameLoops++;
        if (OnLoopChange != null)
            OnLoopChange(_inGameLoops);
        // An evil is added only while some already exist, so none spawn after StopAll has emptied
        // the list; the angle is a random rotation between 0 and 350 degrees.
        if (mainController.GetEvilList().Count > 0 && _evilBornLoops.Contains(_inGameLoops))
        {
            GenerateEvilPlucky(Random.Range(0f, 350f));
        }

        // TotalLoops counts loops across all single-player games.
        if (Single)
        {
            PlayerPrefs.SetInt("TotalLoops", PlayerPrefs.GetInt("TotalLoops") + 1);
            PlayerPrefs.Save();
        }
    }

    public void ImmidiateStart()
    {
        _plController.StartImmidiatly();
    }
    //Generate next evil
    public void GenerateEvilPlucky(float angle)
    {
        if (_lastDirection == PluckyDirection.Left)
            _lastDirection = PluckyDirection.Right;
        else
            _lastDirection = PluckyDirection.Left;

        GameObject plucky = Instantiate(PrototypeEvilPlucky);
        RectTransformInfo rectInfo = new RectTransformInfo(plucky.transform as RectTransform);

        plucky.transform.SetParent(RootForEvil.transform);
        rectInfo.CopyTo(plucky.transform as RectTransform);

        plucky.transform.eulerAngles = new Vector3(0, 0, angle);

        RootPluckyController root = plucky.GetComponent<RootPluckyController>();
        root.SetDirection(_lastDirection);
        root.controller.controller = this;

        plucky.SetActive(true);
        mainController.AddToList(plucky);

        if (OnEvilBorn != null)
            OnEvilBorn(plucky);
    }

    public void GeneratePlucky()
    {
        if (_lastDirection == PluckyDirection.Left)
            _lastDirection = PluckyDirection.Right;
        else
            _lastDirection = PluckyDirection.Left;

        GameObject plucky = Instantiate(PrototypePlucky);
        RectTransformInfo rectInfo = new RectTransformInfo(plucky.transform as RectTransform);

        plucky.transform.SetParent(RootForPlucky.transform);
        rectInfo.CopyTo(plucky.transform as RectTransform);

        if (Reverse)
        {
            plucky.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        else
        {
            plucky.transform.eulerAngles = Vector3.zero;
        }

        plucky.SetActive(true);

        RootPluckyController root = plucky.GetComponent<RootPluckyController>();
        // The player gets MainGameController's own list object, which StopAll and later spawns
        // change in place.
        root.controller.SetEvils(mainController.GetEvilList());
        root.controller.controller = this;

        _plController = root.controller;

        root.controller.Reversed = Reverse;

        // Only multiplayer mirrors the animation; Reversed and the rotation apply in both modes.
        if (!Single)
        {
            root.controller.ReverseAnimation = Reverse;
        }

        // The loop count resets and listeners receive 0 before the old evils are torn down.
        PlayerOneDied = false;
        _inGameLoops = 0;
        if (OnLoopChange != null)
        {
            OnLoopChange(_inGameLoops);
        }

        // Old evils are cleared before any new one is spawned, so the round starts with an empty
        // list.
        mainController.StopAll();

        if (Single)
        {
            ShowLevelCompleteAd();
            PlayerPrefs.SetInt("GameCount", PlayerPrefs.GetInt("GameCount") + 1);
            GenerateEvilPlucky(0);
        }
        else
        {
            // In multiplayer only the Reverse controller spawns the starting evil and counts
            // toward the ad.
            UiGame.OnPluckyBorn(null);

            if (Reverse)
            {
                ShowLevelCompleteAd();
                GenerateEvilPlucky(0);
            }
        }

        if (OnPluckyBorn != null)
            OnPluckyBorn(plucky);
    }

    private void ShowLevelCompleteAd()
    {
        // The counter is loaded once, with a stored 0 treated as 1. On a fresh start, call 1
        // stores 2, call 2 stores 3, and call 3 shows the ad and stores 1, so an ad appears on
        // every third call.
        if (_LevelCompleteCount == -1)
        {
            _LevelCompleteCount = PlayerPrefs.GetInt("LC");
            if (_LevelCompleteCount == 0)
            {
                _LevelCompleteCount++;
            }
        }

        if (_LevelCompleteCount >= 3)
        {
            IntertitialADController.Instance.ShowGame();
            _LevelCompleteCount = 0;
        }

        _LevelCompleteCount++;
        PlayerPrefs.SetInt("LC", _LevelCompleteCount);
        PlayerPrefs.Save();
    }

    void Update()
    {
        if (PlayerOneDied)
        {
            if (Single)
                SingleControll();
            else
                MultiControll();

            // GeneratePlucky clears PlayerOneDied, so holding Space restarts only once per death.
            if (Input.GetKey(KeyCode.Space))
            {
                GeneratePlucky();
                PlayerOneDied = false;
            }
        }
    }

    public void Died()
    {
        PlayerOneDied = true;
        // A touch still held at death would end right after and restart the round; the flag makes
        // that release be ignored.
        if (Input.touchCount > 0)
        {
            _touched = true;
        }
        // MultiController.Death calls StopWinner on both sides; this side already has
        // PlayerOneDied set, so only the other side's plucky is killed.
        if (!Single)
        {
            MultiController.Instance.Death();
            mainController.StopAll();
        }
        // The score passed is the number of loops finished this round.
        if (OnDie != null)
            OnDie(_inGameLoops);
    }

    public void StopWinner()
    {
        // The guard keeps a side that already died from dying again and skips a side that has no
        // plucky yet.
        if (!PlayerOneDied && _plController != null)
        {
            PlayerOneDied = true;

            if (Input.touchCount > 0)
            {
                _touched = true;
            }
            _plController.MakeDeath();
        }
    }

    public bool IsDie()
    {
        return PlayerOneDied;
    }

    /// <summary>
    /// If single mode
    /// </summary>
    void SingleControll()
    {
        // Only the first touch is read.
        if (Input.touchCount > 0)
        {
            Touch t = Input.touches[0];
            // A new press means the finger down at death, if any, was already lifted.
            if (t.phase == TouchPhase.Began)
            {
                _touched = false;
            }
            if (t.phase == TouchPhase.Ended)
            {
                if (_touched)
                {
                    _touched = false;
                    return;
                }
                GeneratePlucky();
            }
        }
    }

    /// <summary>
    /// If multiplayer
    /// </summary>
    void MultiControll()
    {
        foreach (Touch t in Input.touches)
        {
            // Any finger lifting counts; a swallowed release returns at once, so other touches in
            // that frame are not checked.
            if (t.phase == TouchPhase.Ended)
            {
                if (_touched)    //if player touch to start game 
                {
                    _touched = false;
                    return;
                }
                GeneratePlucky();
            }
        }
    }
}
