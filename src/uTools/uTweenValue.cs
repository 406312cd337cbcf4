namespace uTools {
/// <summary>
/// Subclasses override ValueUpdate to receive each step; from 0 to 10 at factor 0.3 passes 3.
/// </summary>
public class uTweenValue : uTweener {
	public float from, to;
	float mValue;

	/// <summary>
	/// Tween's current value.
	/// </summary>
	public float value {
		get { return mValue; }
		set { mValue = value; }
	}
	
	/// <summary>
	/// Tween the value.
	/// </summary>
	protected virtual void ValueUpdate (float value, bool isFinished) { }

	/// <summary>
	/// Tween the value.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { value = from + factor * (to - from); ValueUpdate(value, isFinished); }
} // uTweenValue
} // namespace
