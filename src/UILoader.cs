/*
 * Loads a scene asynchronously and stretches a fill image vertically with load progress. It then
 * plays an animation and activates the scene only when that animation ends.
 */
using System.Collections;
using UnityEngine;

public class UILoader : MonoBehaviour
{
	public UIAnimationController MainAnimationController;
	public UnityEngine.UI.Image LoaderFillImage;
	bool _loading;
	AsyncOperation op;
	public void Load (string levelName) {
		// _loading is never reset, so each instance loads only once.
		if (_loading)
			return;
		_loading = true;
		StartCoroutine (LoadRoutine (levelName));
	}

	IEnumerator LoadRoutine (string level) {
		op = Application.LoadLevelAsync (level);
		op.allowSceneActivation = false;
		// While activation is held back, progress stops at 0.9, so the loop waits for 0.9 rather
		// than 1.
		while(op.progress<0.9f) {
			
			LoaderFillImage.transform.localScale = new Vector3 ( 1f, op.progress, 1f);
			yield return null;
		}

		LoaderFillImage.transform.localScale = Vector3.one;
		AudioManager.Instance.ResetAllSources();
		MainAnimationController.Play ();
		MainAnimationController.OnAnimationEnd += OnPlayAnimEnd;
	}

	void OnPlayAnimEnd () {
		op.allowSceneActivation = true;
		MainAnimationController.OnAnimationEnd -= OnPlayAnimEnd;
	}
	

}
