/*
 * Passes a float straight to the exposed "BackMusicVol" or "SFXVol" mixer parameter and saves
 * nothing.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundScript : MonoBehaviour {
    public AudioMixer masterMixer;

    public void SetMusic(float MusicVol)
    {
        masterMixer.SetFloat("BackMusicVol", MusicVol);
    }

    public void SetSFX(float SFXVol)
    {
        masterMixer.SetFloat("SFXVol",SFXVol);
    }
}
