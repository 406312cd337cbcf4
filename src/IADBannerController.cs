using UnityEngine;
using UnityEngine.iOS;

/// <summary>
/// The menu's banner ad, on the ADStore prefab; never shown once ads are bought off.
/// </summary>
public class IADBannerController : MonoSingleton<IADBannerController>
{
    ADBannerView _banner;

    public void InitBanner()
    {
        if (_banner == null)
        {
            _banner = new ADBannerView();
        }
        Show();
    }

    public void Show()
    {
        if (_banner != null && PlayerPrefs.GetInt("NOADS") != 1)
            _banner.visible = true;
    }

    public void Hide()
    {
        if (_banner != null)
            _banner.visible = false;
    }
}
