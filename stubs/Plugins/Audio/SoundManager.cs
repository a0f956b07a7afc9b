// Stand-in for the SoundManager audio plug-in and the audio device: nothing sounds; it records the
// names of the clips that would play, in order, and the music and effects volumes.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager
{
    public static List<string> Played = new List<string>();
    public static float MusicVolume = 1f;
    public static float SFXVolume = 1f;

    public static AudioClip Load(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    public static void PlaySFX(AudioClip clip, bool loop = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue)
    {
        Played.Add(clip.name);
    }

    public static void PlaySFX(string clipName)
    {
        Played.Add(clipName);
    }

    public static void SetVolumeMusic(float volume)
    {
        MusicVolume = volume;
    }

    public static void SetVolumeSFX(float volume)
    {
        SFXVolume = volume;
    }
}
