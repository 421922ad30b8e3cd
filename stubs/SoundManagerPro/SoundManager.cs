// Stand-in for the audio plug-in's SoundManager (its enums are in src/SoundManager.cs): no sound device here, so it
// keeps the mutes and the looping sounds per object, and calls the end callbacks at once.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager
{
    public delegate void SongCallBack();

    static bool s_SfxMuted, s_MusicMuted;
    static readonly Dictionary<GameObject, AudioClip> s_Looping = new Dictionary<GameObject, AudioClip>();

    public static bool IsSFXMuted => s_SfxMuted;
    public static bool IsMusicMuted => s_MusicMuted;

    public static void PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue,
        Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck,
        float duckVolume = 0f, float duckPitch = 1f)
    {
        runOnEndFunction?.Invoke();
    }

    public static void PlaySFX(GameObject obj, AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue,
        SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
    {
        if (looping && obj != null && !s_SfxMuted) s_Looping[obj] = clip;
        runOnEndFunction?.Invoke();
    }

    public static void StopSFXObject(GameObject obj)
    {
        if (obj != null) s_Looping.Remove(obj);
    }

    public static void Play(AudioClip song, bool loop) { }
    public static void SetVolumeMusic(float volume) { }
    public static void MuteSFX(bool mute) { s_SfxMuted = mute; if (mute) s_Looping.Clear(); }
    public static void MuteMusic(bool mute) => s_MusicMuted = mute;
}
