/*
 * Drives the pause menu with the same "Set_sfx" and "Set_music" keys and the same "SFXVol" and
 * "BackMusicVol" mixer parameters as the main menu, so volume changes made here carry over. Start
 * clears the dont_show toggle on every load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class PauseScript : MonoBehaviour
{
    public Toggle dont_show;
    public AudioMixer MasterVolum;

    public Slider sfx_Vol;
    public Slider music_Vol;
    // Use this for initialization
    void Start()
    {
        dont_show.isOn = false;
        sfx_Vol.value = PlayerPrefs.GetFloat("Set_sfx");
        music_Vol.value = PlayerPrefs.GetFloat("Set_music");
    }



    public void BackToMenu()
    {
        Application.LoadLevel(0);
    }

    public void OnQiut()
    {
        Application.Quit();
    }

    public void SFXVolum()
    {
        PlayerPrefs.SetFloat("Set_sfx", sfx_Vol.value);
        MasterVolum.SetFloat("SFXVol", PlayerPrefs.GetFloat("Set_sfx"));
    }

    public void SetMusic()
    {
        PlayerPrefs.SetFloat("Set_music", music_Vol.value);
        MasterVolum.SetFloat("BackMusicVol", PlayerPrefs.GetFloat("Set_music"));
    }

    public void OnNewGame()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Reloads both sliders from the last saved volumes.
    /// </summary>
    public void MusicButton()
    {
        sfx_Vol.value = PlayerPrefs.GetFloat("Set_sfx");
        music_Vol.value = PlayerPrefs.GetFloat("Set_music");
    }
}
