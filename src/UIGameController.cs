/*
 * Updates the in-game HUD text, the best-score labels and the background colour in response to
 * GameController events. Start subscribes to score changes and plucky spawns. It also subscribes
 * to deaths in single mode and to evil spawns when a background image is set. Update waits for the
 * first finished touch that was not already held when a plucky spawned, then shows the score and
 * reports to IGPlayController.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uTools;

public class UIGameController : MonoBehaviour
{

	public Text Notify;
	public Text NotificationText;
	public Text BestScore;
	public Text BestScoreValue;
	public Image BackgroundImage;
	public GameController Controller;
	public UIAnimationController FadeController;
	public bool NoInit;
	
	bool _started;
	bool _touched;

	
	// Use this for initialization
	protected void Start ()
	{
		// NoInit skips Controller.Initiate but still subscribes to its events.
		if (!NoInit && Controller!=null) {
			Controller.Initiate ();
		}
		Controller.OnLoopChange += OnChangeScore;
		Controller.OnPluckyBorn += OnPluckyBorn;
		Controller.UiGame = this;
		// Death handling and best-score updates are wired only in single mode.
		if ( Controller.Single ) {
			Controller.OnDie += OnDieEvent;
		}


		if ( BackgroundImage!=null ) {
			Controller.OnEvilBorn += OnEvilBorn;
			ChangeBackground ();	
		}

		if (Notify == null) {
			return;
		}
		// Single mode uses 70-point text; otherwise 60.
		var fontSize = Controller.Single ? 70 : 60;
		NotificationText.fontSize = fontSize;
		Notify.fontSize = fontSize;
		Notify.text = "Hold to Speed Up";
		NotificationText.text = "Tap to Start";
		// The fade plays once. OnFadeEnd unsubscribes and hides the fade object.
		if (FadeController!=null) {
			FadeController.OnAnimationEnd += OnFadeEnd;
			FadeController.Play ();
		}
	}

	void OnFadeEnd () {
		FadeController.OnAnimationEnd-=OnFadeEnd;
		FadeController.gameObject.SetActive(false);
	}



	void OnDieEvent (int scores) {

		ITapJoyController.Instance.CompleteHighScoreAction(scores);

		// GetInt returns 0 when no best score is stored, so any positive first score becomes the
		// new best.
		if (PlayerPrefs.GetInt("BestScore") < scores){
			PlayerPrefs.SetInt ("BestScore", scores);
			PlayerPrefs.Save ();
			// The new record is saved even when there is no BestScore label to show it.
			if (BestScore == null)
				return;
			
			BestScore.gameObject.GetComponent<UIAnimationController>().Play();
			BestScore.text = "NEW BEST";
			
			BestScoreValue.gameObject.GetComponent<UIAnimationController>().Play();
			BestScoreValue.text = scores.ToString();

		} else {
			if (BestScore == null)
				return;
			
			BestScore.gameObject.GetComponent<UIAnimationController>().Play();
			BestScore.text = "BEST";
			
			BestScoreValue.gameObject.GetComponent<UIAnimationController>().Play();
			BestScoreValue.text = PlayerPrefs.GetInt("BestScore").ToString();
		}

	}

	public void OnPluckyBorn (GameObject plucky) {
		// Without Notify, the start texts are skipped, as in Start.
		if (Notify != null) {
			var fontSize = Controller.Single ? 70 : 60;
			NotificationText.fontSize = fontSize;
			Notify.fontSize = fontSize;

			Notify.text = "Hold to Speed Up";
			NotificationText.text = "Tap to Start";
		}
		// A touch still held when the plucky appears sets _touched, so Update ignores that touch's
		// release instead of starting.
		if (Input.touchCount>0){
			_touched = true;
		}
	}

	void OnEvilBorn (GameObject evil) {
		ChangeBackground ();
	}
	void ChangeBackground () {
		// Each call adds a new uTweenColor, which OnFinishColorAnimation destroys. The target
		// colour has a random hue, full saturation and value, and alpha 0.5.
		var uTweenColor = BackgroundImage.gameObject.AddComponent<uTweenColor>();
		uTweenColor.from = BackgroundImage.color;
		uTweenColor.to = ColorHSV.GetRandomColor (UnityEngine.Random.Range (0f, 360f), 1f, 1f);
		uTweenColor.to.a = 0.5f;
		uTweenColor.duration = 0.5f;
		// A new event replaces onFinished, so only this listener is attached.
		uTweenColor.onFinished = new UnityEngine.Events.UnityEvent ();
		uTweenColor.onFinished.AddListener (OnFinishColorAnimation);
		uTweenColor.Play (uTools.PlayDirection.Forward);
	}

	void OnFinishColorAnimation () {
		var uTweenColor = BackgroundImage.gameObject.GetComponent<uTweenColor>();
		uTweenColor.onFinished.RemoveAllListeners ();
		Destroy (uTweenColor);
	}
	
	public void OnChangeScore (int currentLoop) {

		// The loop count is shown directly as the score.
		NotificationText.text = currentLoop.ToString ();

		if (Notify!=null) {
			Notify.text = "SCORE";
		}

		if (Controller == null) {
			return;
		}
		 
		// Reversing the best-score labels and reporting the score happen only in single mode.
		if (!Controller.Single) {
			return;
		}
		 
		if (BestScore!=null){
			BestScore.gameObject.GetComponent<UIAnimationController>().Reverse();
			BestScoreValue.gameObject.GetComponent<UIAnimationController>().Reverse();
		}		

		IGPlayController.Instance.Score();
	}
	
	public void Play () {
		if (Notify != null) {
			Notify.fontSize = 90;
			NotificationText.fontSize = 120;

			Notify.text = "SCORE";
			NotificationText.text = "0";
			_touched = false;
		}
	}




	public void Back () {
		if (AudioManager.Instance != null) {
			AudioManager.Instance.EnableAutoPlayMusic ();
			AudioManager.Instance.ResetAllSources ();
		}
		// Music is re-enabled and all sources are reset before the Main scene loads. The banner is
		// shown after the load call.
		Application.LoadLevel ("Main");
		if (IADBannerController.Instance != null) {
			IADBannerController.Instance.Show();
		}
	}


	// Update is called once per frame
	protected void Update ()
	{
		// Nothing in this class clears _started, so the start check runs only until the first
		// accepted tap.
		if ( _started ) {
			return;
		}

		if (Input.touchCount > 0) {
			var touch = Input.touches [0];
			// Only the release of the first touch counts as the starting tap.
			if ( touch.phase == TouchPhase.Ended) {
				if ( _touched ) {
					_touched = false;
					return;
				}
				_started = true;
				if ( Notify != null ) {
					Notify.text = "SCORE";
					NotificationText.text = "0";	
				}
				IGPlayController.Instance.Score ();	
			}
		}

	}

	public void OnDeath () {
		if (Notify == null) {
			return;
		}
		// IsDie true means this player lost; any other result shows a win.
		if (Controller.IsDie ()) {
			Notify.text = "YOU LOSE";
			Notify.fontSize = 60;
		}
		else {
			Notify.text = "YOU WIN";
			Notify.fontSize = 60;
		}
	}

	public void ResetViews () {
		if (Notify == null) {
			return;
		}
		Notify.fontSize = 90;
		NotificationText.fontSize = 120;

		Notify.text = "SCORE";
		NotificationText.text = "0";
	}

}
