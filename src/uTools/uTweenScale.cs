/*
 * Tweens a RectTransform's localScale linearly from the from vector to the to vector. The
 * transform is looked up once and cached.
 */
using UnityEngine;

namespace uTools {
[AddComponentMenu("uTools/Tween/Tween Scale(uTools)")]
public class uTweenScale : uTweener {
	public Vector3 from = Vector3.zero;
	public Vector3 to   = Vector3.one;
	
	RectTransform mRectTransform;

	/// <summary>
	/// Cached RectTransform.
	/// </summary>
	public RectTransform cachedRectTransform {
		get {
			// GetComponent runs only while the cache is still null.
			if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>();
			return mRectTransform;
		}
	}

	/// <summary>
	/// Tween's current value.
	/// </summary>
	public Vector3 value {
		get {
			return cachedRectTransform.localScale;
		}
		set {
			cachedRectTransform.localScale = value;
		}
	}
	
	/// <summary>
	/// Tween the value.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { value = from + factor * (to-from); }

	static public uTweenScale Begin (GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
	{
		uTweenScale comp = uTweener.Begin<uTweenScale>(go, duration);
		comp.from = from;
		comp.to = to;
		comp.duration = duration;
		comp.delay = delay;
		// A zero or negative duration applies the end scale at once and disables the component, so
		// it does not tween afterwards.
		if (duration <= 0f) {
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
} // uTweenScale
} // namespace
