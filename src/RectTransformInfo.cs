using UnityEngine;

/// <summary>
/// A RectTransform's layout, kept to be put back after a change of parent.
/// </summary>
public class RectTransformInfo
{
    Vector2 _anchoredPosition;
    Vector2 _sizeDelta;
    Vector3 _localScale;

    public RectTransformInfo(RectTransform rect)
    {
        _anchoredPosition = rect.anchoredPosition;
        _sizeDelta = rect.sizeDelta;
        _localScale = rect.localScale;
    }

    public void CopyTo(RectTransform rect)
    {
        rect.anchoredPosition = _anchoredPosition;
        rect.sizeDelta = _sizeDelta;
        rect.localScale = _localScale;
    }
}
