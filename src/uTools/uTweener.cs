using UnityEngine;
using UnityEngine.Events;

namespace uTools {
/// <summary>
/// Base of the tweens: runs a factor between 0 and 1 over duration and hands each step to OnUpdate.
/// </summary>
public abstract class uTweener : MonoBehaviour {
	public float duration = 1f;
	public float delay = 0f;
	public UnityEvent onFinished = new UnityEvent();

	float mFactor;
	float mDelayLeft;
	bool mPlaying;
	PlayDirection mDirection = PlayDirection.Forward;

	/// <summary>
	/// Runs the factor from where it is to 1 (Forward) or 0 (Reverse), after delay.
	/// </summary>
	public void Play (PlayDirection dir) {
		mDirection = dir;
		mDelayLeft = delay;
		mPlaying = true;
		enabled = true;
	}

	protected void Update () {
		if (!mPlaying) return;
		if (mDelayLeft > 0f) {
			mDelayLeft -= Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor = Mathf.Clamp01(mFactor + (int)mDirection * step);
		bool isFinished = mFactor == (mDirection == PlayDirection.Forward ? 1f : 0f);
		Sample(mFactor, isFinished);
		if (isFinished) {
			mPlaying = false;
			onFinished.Invoke();
		}
	}

	public void Reset () {
		mPlaying = false;
		ResetToFrom();
	}

	public void ResetToFrom () {
		mFactor = 0f;
		Sample(0f, false);
	}

	public void Sample (float factor, bool isFinished) {
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	/// <summary>
	/// Gets or adds the tween on go and plays it forward from 0.
	/// </summary>
	static public T Begin<T> (GameObject go, float duration) where T : uTweener, new() {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.Play(PlayDirection.Forward);
		return comp;
	}
} // uTweener
} // namespace
