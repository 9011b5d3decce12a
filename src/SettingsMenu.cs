using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

/// <summary>
/// Passes slider values unchanged to the exposed parameters "MasterVolume" and "VFXVolume" on two
/// separate mixers, so the caller must supply values in those parameters' own units.
/// </summary>
public class SettingsMenu : MonoBehaviour
{
    public AudioMixer musicMixer;
    public AudioMixer vfxMixer;

    public void SetMusicVolume(float volume)
    {
        musicMixer.SetFloat("MasterVolume", volume);
    }

    public void SetVFXVolume(float volume)
    {
        vfxMixer.SetFloat("VFXVolume", volume);
    }
}
