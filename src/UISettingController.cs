/*
 * Fills the settings screen each time it is enabled. The toggles mirror AudioManager mute state
 * and the text fields show totals from PlayerPrefs. A counter under key "S" decreases on every
 * open, and an interstitial is requested when the stored value is 0.
 */
using UnityEngine;

/// <summary>
/// UI setting controller.
/// </summary>
public class UISettingController : MonoBehaviour {

		private const string VibrateKey = "Vibrate";
		public UnityEngine.UI.Toggle MusicToggle;
		public UnityEngine.UI.Toggle SoundToggle;

		public UnityEngine.UI.Text GameCounts;
		public UnityEngine.UI.Text AvarageScore;
		public UnityEngine.UI.Text TotalLoops;
		public UnityEngine.UI.Text BestScore;
	
		private static int _settingsCount = 0;

		protected void OnEnable () {
				
				_settingsCount = PlayerPrefs.GetInt("S");

				// A missing key reads as 0, so the first open shows the ad and stores -1. The next
				// open resets -1 to 1 and stores 0, so the ad shows on every other open.
				if (_settingsCount == 0){
						IntertitialADController.Instance.ShowSetting();
				}
				if (_settingsCount<0){
						_settingsCount = 1;
				}

				MusicToggle.isOn = !AudioManager.Instance.IsMute();
				SoundToggle.isOn = !AudioManager.Instance.IsMuteSFX();

				GameCounts.text = PlayerPrefs.GetInt("GameCount").ToString();
				TotalLoops.text = PlayerPrefs.GetInt("TotalLoops").ToString();
				var gameCount = PlayerPrefs.GetInt("GameCount");
				// Integer division: 25 loops over 4 games shows 6, and zero games shows 0 instead
				// of dividing by zero.
				AvarageScore.text = (gameCount > 0 ? PlayerPrefs.GetInt("TotalLoops")/gameCount : 0).ToString();
				BestScore.text = PlayerPrefs.GetInt("BestScore").ToString();

				_settingsCount--;
				PlayerPrefs.SetInt ("S",_settingsCount);
				PlayerPrefs.Save();
		}

		public void OnChangeMusic () {
				AudioManager.Instance.OnMusicTogleChange(MusicToggle);
		}

		public void OnChangeSFX () {
				AudioManager.Instance.OnSFXTogleChange(SoundToggle);
		}

		public void Restore () {
				IAPController.Instance.Restore();
		}
}
