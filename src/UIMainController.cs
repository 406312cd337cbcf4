/*
 * Drives the main menu: starting a single or versus game, opening and closing sub-windows, showing
 * leaderboards, buying ad removal and counting visits that decide when interstitial ads appear.
 * Starting a game runs through animation-end events in a chain. ChangeScreen plays the main
 * animation, OnPlayAnimEnd then shows the loader and plays its animation, and OnLoaderAnimEnd
 * loads the scene named in _currentGame. Each handler unsubscribes itself after it runs. Static
 * counters outlive scene reloads and are mirrored to PlayerPrefs so they also persist between
 * sessions.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Events;


public class UIMainController : MonoBehaviour 
{
    private const string HEART_URL = "https://play.google.com/store/apps/details?id=com.cytarex.pluckyrush";
    public UIAnimationController MainAnimationController;
    public UIAnimationController BodyAnimationController;
    public UIAnimationController LoaderAnimationController;
    public Color SelectedModeColor;
    public Color UnSelectedModeColor;
    public UILoader Loader;
    private UIAnimationController _currentAnimController;
    private string _currentGame;
    private GameMode _currentMode;
	/// <summary>
	/// Counts arrivals at scene 0 and is loaded from PlayerPrefs only on the first Start of the app
	/// run.
	/// </summary>
	private static int _backCount;
	private static int _leaderBoardCount;
	
	private int _exitCount = 0;
    protected void Awake()
    {
        // Creates the store prefab only when no IAPController exists, so coming back to the menu
        // does not add a second one.
        if (IAPController.Instance == null)
        {
            Instantiate(Resources.Load<GameObject>("Prefub/ADStore"));
        }
    }

    public void SinglePlay()
    {
        OnPlay();
        _currentGame = "Game";
    }

    public void VSPlay()
    {
        _currentMode = GameMode.Multi;
        OnPlay();
        _currentGame = "Multi";
    }

    public void OnPlay()
    {
        ChangeScreen();

        // Only single-mode starts add one to the persisted "GameCount".
        if (_currentMode == GameMode.Single)
        {
            _currentGame = "Game";

			PlayerPrefs.SetInt("GameCount", PlayerPrefs.GetInt("GameCount") + 1);
			PlayerPrefs.Save();
        }
        else
        {
            _currentGame = "Multi";
        }
		
        IADBannerController.Instance.Hide();
    }

	private static bool _firstStart = true;

    public void OnHeart()
    {
        Application.OpenURL(HEART_URL);
    }

    private void ChangeScreen()
    {
        AudioManager.Instance.FadeMusic();
        AudioManager.Instance.DisableAutoPlayMusic();
        MainAnimationController.Play();
        MainAnimationController.OnAnimationEnd += OnPlayAnimEnd;
    }

    public void OnChangeWindow(UIAnimationController controller)
    {
        BodyAnimationController.Play();
        // Remembers the opened window so Back can reverse it later.
        _currentAnimController = controller;
        _currentAnimController.gameObject.SetActive(true);
        _currentAnimController.Play();
    }

    public void Back()
    {
        if (_currentAnimController != null)
        {
            BodyAnimationController.Reverse();
            _currentAnimController.Reverse();
            // OnAnimationEnd then deactivates the window, clears the reference and removes this
            // subscription.
            _currentAnimController.OnAnimationEnd += OnAnimationEnd;
        }
    }

    private void OnPlayAnimEnd()
    {
        Loader.gameObject.SetActive(true);
        LoaderAnimationController.OnAnimationEnd += OnLoaderAnimEnd;
        LoaderAnimationController.Play();
        MainAnimationController.OnAnimationEnd -= OnPlayAnimEnd;
    }

    private void OnLoaderAnimEnd()
    {
        Loader.Load(_currentGame);
        LoaderAnimationController.OnAnimationEnd -= OnLoaderAnimEnd;
    }

    private void OnAnimationEnd()
    {
        if (_currentAnimController == null)
        {
            return;
        }

        _currentAnimController.OnAnimationEnd -= OnAnimationEnd;

        _currentAnimController.gameObject.SetActive(false);

        _currentAnimController = null;
    }



    public void OnLeaderBoard()
    {
        IGPlayController.Instance.ShowLeaderBoard();

        // The interstitial shows when the counter is 0. Starting from a stored 0, the first call
        // shows it and leaves -1. The next call resets -1 to 1 and decrements it to 0 without an
        // ad, so an ad appears on every other call.
        if (_leaderBoardCount == 0)
        {
			IntertitialADController.Instance.ShowLeaderboard();
        }

        if (_leaderBoardCount < 0)
        {
            _leaderBoardCount = 1;
        }

        _leaderBoardCount--;

        PlayerPrefs.SetInt("L", _leaderBoardCount);
        PlayerPrefs.Save();
    }
	
	void Start()
    {
        IAPController.OnPurchase += onPurchase;
        IAPController.OnCancelPurchase += onCancelPurchase;

        IADBannerController.Instance.InitBanner();



        // _firstStart is static, so the startup ad and the loading of counters from PlayerPrefs
        // happen once per app run, not on every menu reload.
        if (_firstStart)
        {
            _firstStart = false;
			
			IntertitialADController.Instance.ShowStartup();

            _backCount = PlayerPrefs.GetInt("Back");
            _leaderBoardCount = PlayerPrefs.GetInt("L");
        }

        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            else
            {
                Debug.Log("Login failed");
            }
		});
    }

    private void OnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            // From 0, the first four loads of scene 0 raise the count to 4. The fifth sees 4,
            // shows the ad and resets, ending at 1. After that, an ad appears on every fourth
            // return.
            if (_backCount >= 4)
            {
                IntertitialADController.Instance.ShowHome();
                _backCount = 0;
            }

            _backCount++;

            PlayerPrefs.SetInt("Back", _backCount);
            PlayerPrefs.Save();
        }
    }


    private void onPurchase(PurchasableVirtualItem pvi, string payload, System.Collections.Generic.Dictionary<string, string> extra)
    {
        // Persists the NOADS flag and hides both ad types at once when the removal item is bought.
        if (pvi.PurchaseType.AssociatedItem.ItemId == StoreAssets.PLUCKY_AD_REMOVAL.ItemId)
        {
            PlayerPrefs.SetInt("NOADS", 1);
            PlayerPrefs.Save();

            IADBannerController.Instance.Hide();
            IntertitialADController.Instance.Hide();
        }
    }

    private void onCancelPurchase(PurchasableVirtualItem pvi)
    {

    }

    public void PrchaseADRemoval()
    {
        IAPController.Instance.NoAdsPurchase(StoreAssets.PLUCKY_AD_REMOVAL);
    }

    private void Update()
    {
        // The Escape key quits the app from the menu without asking first.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
