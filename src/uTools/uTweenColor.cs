using UnityEngine;
using UnityEngine.UI;

namespace uTools {
[AddComponentMenu("uTools/Tween/Tween Color(uTools)")]
public class uTweenColor : uTweener {
	public Color from = Color.white;
	public Color to = Color.white;

	/// <summary>
	/// Tween the colour of the Graphic on this object.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { GetComponent<Graphic>().color = Color.Lerp(from, to, factor); }
} // uTweenColor
} // namespace
