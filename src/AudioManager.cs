/*
 * Persistent audio hub that keeps two name-keyed registries of AudioSource components, one for
 * effects and one for music, and applies a mute flag to each. Each AudioSourceEntity registers its
 * source on Start. A later registration under a name already held is ignored, so ResetAllSources
 * must run before a new scene's sources can take those names. Mute state is stored in PlayerPrefs,
 * where a value above zero means muted and a missing key reads as zero, so audio starts unmuted.
 * Fades are handed to the AudioSourceEntity on each music source.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AudioManager : MonoSingleton<AudioManager>
{
    /// <summary>
    /// Both keys hold 1 while that channel is muted and 0 otherwise, and they are rewritten on
    /// every mute or unmute call.
    /// </summary>
    const string MusicKey = "Music";
    const string SoundKey = "Sound";

    /// <summary>
    /// _isMute covers music and _isSFXMute covers effects; Awake sets both from PlayerPrefs.
    /// </summary>
    bool _isMute;
    bool _isSFXMute;

    Dictionary<string, AudioSource> _audioClipsInScene = new Dictionary<string, AudioSource>();
    Dictionary<string, AudioSource> _musicClips = new Dictionary<string, AudioSource>();

    /// <summary>
    /// When false, newly registered music is neither started nor stopped and stays as the scene
    /// left it; EnableAutoPlayMusic and MainGameController.Back turn it back on.
    /// </summary>
    bool _autoPlay = true;

    void Awake()
    {
        // The manager survives scene loads, so its registries keep entries from the previous scene
        // until ResetAllSources clears them.
        DontDestroyOnLoad(this);

        // Both dictionaries are still empty here, so these calls only set the flags and write the
        // same value back to PlayerPrefs.
        if (PlayerPrefs.GetInt(MusicKey) > 0)
        {
            MuteMusic();
        }
        else
        {
            UnMuteMusic();
        }

        if (PlayerPrefs.GetInt(SoundKey) > 0)
        {
            MuteSFX();
        }
        else
        {
            UnMuteSFX();
        }
    }

    /// <summary>
    /// Reset local varibles
    /// </summary>
    public void ResetAllSources()
    {
        _audioClipsInScene.Clear();
        _musicClips.Clear();
    }

    /// <summary>
    /// With a duplicate name, the first source is kept and the new one is left untouched, not even
    /// volume-adjusted; otherwise volume is set to 0 or 1 to match the effects mute.
    /// </summary>
    public void RegisterAudio(string clipName, AudioSource audio)
    {
        if (_audioClipsInScene.ContainsKey(clipName))
        {
            return;
        }

        if (_isSFXMute)
        {
            audio.volume = 0;
        }
        else
        {
            audio.volume = 1;
        }

        _audioClipsInScene.Add(clipName, audio);
    }

    /// <summary>
    /// Register new music
    /// </summary>
    public void RegisterMusic(string clipName, AudioSource music)
    {
        if (_musicClips.ContainsKey(clipName))
        {
            return;
        }

        // Muted music is stopped rather than silenced, and UnMuteMusic later restarts any source
        // that is not playing; with autoplay on, play begins and SmoothLoud raises the volume
        // toward MaxVolume.
        if (_isMute)
        {
            music.Stop();
        }
        else if (_autoPlay)
        {
            music.Play();
            music.GetComponent<AudioSourceEntity>().SmoothLoud();
        }

        _musicClips.Add(clipName, music);
    }

    /// <summary>
    /// Stop music from play
    /// </summary>
	public void StopMusic()
    {
        foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
            kvp.Value.Stop();
    }

    /// <summary>
    /// Play music after stop
    /// </summary>
    public void PlayMusic()
    {
        // Nothing restarts while music is muted.
        if (!_isMute)
            foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
                kvp.Value.Play();
    }

    /// <summary>
    /// Disable playing music
    /// </summary>
    public void DisableAutoPlayMusic()
    {
        _autoPlay = false;
    }

    /// <summary>
    /// Enable autoplaying
    /// </summary>
    public void EnableAutoPlayMusic()
    {
        _autoPlay = true;
    }

    /// <summary>
    /// Fading music
    /// </summary>
    public void FadeMusic()
    {
        // Each entity lowers volume by 0.03 per physics tick, then stops the source and puts its
        // volume back to 1, which takes about 34 ticks from full volume.
        foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
            kvp.Value.GetComponent<AudioSourceEntity>().SmoothSilent();
    }

    /// <summary>
    /// Playing music after fading
    /// </summary>
    public void FadeOutMusic()
    {
        // Volume is zeroed before Play so the SmoothLoud ramp starts from silence.
        if (_isMute)
            return;

        foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
        {
            kvp.Value.volume = 0;
            kvp.Value.Play();
            kvp.Value.GetComponent<AudioSourceEntity>().SmoothLoud();
        }
    }

    /// <summary>
    /// Sources keep playing at volume 0 rather than being stopped.
    /// </summary>
    public void MuteMusic()
    {
        _isMute = true;
        foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
            kvp.Value.volume = 0;
        PlayerPrefs.SetInt(MusicKey, 1);
        PlayerPrefs.Save();
    }

    public void UnMuteMusic()
    {
        _isMute = false;
        // Music stopped by a muted start or registration is played again.
        foreach (KeyValuePair<string, AudioSource> kvp in _musicClips)
        {
            kvp.Value.volume = 1;
            if (!kvp.Value.isPlaying)
                kvp.Value.Play();
        }
        PlayerPrefs.SetInt(MusicKey, 0);
        PlayerPrefs.Save();
    }

    public void MuteSFX()
    {
        _isSFXMute = true;
        // Effects are stopped as well as silenced, so nothing resumes on unmute.
        foreach (KeyValuePair<string, AudioSource> kvp in _audioClipsInScene)
        {
            kvp.Value.Stop();
            kvp.Value.volume = 0;
        }
        PlayerPrefs.SetInt(SoundKey, 1);
        PlayerPrefs.Save();
    }

    public void UnMuteSFX()
    {
        _isSFXMute = false;
        // Any effect still sounding is stopped too, so an effect sounds again only through
        // PlaySFX.
        foreach (KeyValuePair<string, AudioSource> kvp in _audioClipsInScene)
        {
            kvp.Value.Stop();
            kvp.Value.volume = 1;
        }
        PlayerPrefs.SetInt(SoundKey, 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// isOn means the channel is enabled, so switching the toggle off mutes it.
    /// </summary>
    public void OnMusicTogleChange(Toggle toggle)
    {
        if (toggle.isOn) UnMuteMusic();
        else MuteMusic();
    }

    public void OnSFXTogleChange(Toggle toggle)
    {
        if (toggle.isOn) UnMuteSFX();
        else MuteSFX();
    }

    public bool IsMute()
    {
        return _isMute;
    }

    public bool IsMuteSFX()
    {
        return _isSFXMute;
    }
    
    /// <summary>
    /// An unknown name and a muted effects channel are both ignored without error; Play restarts a
    /// clip that is already playing.
    /// </summary>
    public void PlaySFX(string audioSound)
    {
        if (_isSFXMute)
        {
            return;
        }

        if (_audioClipsInScene.ContainsKey(audioSound))
        {
            _audioClipsInScene[audioSound].Play();
        }
    }
}
