using UnityEngine;
using System.Collections;

public class AudioSourceEntity : MonoBehaviour
{
    /// <summary>
    /// name of sound
    /// </summary>
    public string AudioName;

    /// <summary>
    /// local Audio source
    /// </summary>
    AudioSource _source;

    /// <summary>
    /// type of the sound
    /// </summary>
    public SoundType CurrentType;

    public float MaxVolume = 1;

    /// <summary>
    /// Registration runs in Start, after every Awake, so a manager created from the prefab below
    /// has set its singleton instance first.
    /// </summary>
    void Start()
    {
        _source = GetComponent<AudioSource>();

        if (AudioManager.Instance == null)
        {
            Instantiate(Resources.Load<GameObject>("Prefub/AudioManager"));
        }

        if (_source != null && AudioManager.Instance != null)
        {
            if (CurrentType == SoundType.Music)
            {
                AudioManager.Instance.RegisterMusic(AudioName, _source);
            }
            else
            {
                AudioManager.Instance.RegisterAudio(AudioName, _source);
            }
        }
    }

    /// <summary>
    /// Fading sound
    /// </summary>
    public void SmoothSilent()
    {
        StartCoroutine(Smooth());
    }

    /// <summary>
    /// Fading sound after fading out
    /// </summary>
    public void SmoothLoud()
    {
        StartCoroutine(SmoothLoad());
    }

    /// <summary>
    /// Fader
    /// </summary>
    IEnumerator Smooth()
    {
        // Steps of 0.03 per physics tick fade full volume in about 34 ticks; volume is reset to 1
        // after Stop so the next Play is audible.
        while (_source.volume > 0)
        {
            _source.volume -= 0.03f;
            yield return new WaitForFixedUpdate();
        }
        _source.Stop();
        _source.volume = 1;
    }

    /// <summary>
    /// Load after fade out
    /// </summary>
    IEnumerator SmoothLoad()
    {
        // Steps of 0.01 per physics tick take about 100 ticks to rise from 0 to a MaxVolume of 1;
        // a mute ends the rise.
        while (_source.volume < MaxVolume && !AudioManager.Instance.IsMute())
        {
            _source.volume += 0.01f;
            yield return new WaitForFixedUpdate();
        }
    }
}
