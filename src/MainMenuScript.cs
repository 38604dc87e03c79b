/*
 * Drives the main menu. Start fills the coin, high-score and volume widgets from PlayerPrefs, and
 * the play, menu and quit handlers load scene 1 or 0 or exit. The slider handlers save each volume
 * and push it to an exposed AudioMixer parameter. The hint toggle is saved under "Hint" as 200
 * when on and 100 when off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MainMenuScript : MonoBehaviour
{
    public AudioMixer MasteVol;
    public Text coin_show;
    public Text high_Score_show;
    public Slider music_Vol;
    public Slider SfxVol;
    int Hint_;

    public Toggle Helper;


    // Use this for initialization
    void Start()
    {
        Hint_ = PlayerPrefs.GetInt("Hint");
        if (Hint_ == 200)
        {
            Helper.isOn = true;
        } else
            Helper.isOn = false;

        coin_show.text = PlayerPrefs.GetInt("Coins").ToString();
        high_Score_show.text = PlayerPrefs.GetInt("High_score").ToString();


        SfxVol.value = PlayerPrefs.GetFloat("Set_sfx");
        music_Vol.value = PlayerPrefs.GetFloat("Set_music");

    }
	
   
    public void MainMenu()
    {
        Application.LoadLevel(0);
    }

    public void OnPlay()
    {

        Application.LoadLevel(1);

    }

    public void OnQuit()
    {

        Application.Quit();

    }

    public void SetMusic()
    {
        PlayerPrefs.SetFloat("Set_music", music_Vol.value);
        // The saved value is read back and sent unchanged to the mixer parameter.
        MasteVol.SetFloat("BackMusicVol", PlayerPrefs.GetFloat("Set_music"));

    }

    public void SetSFX()
    {
        PlayerPrefs.SetFloat("Set_sfx", SfxVol.value);
        MasteVol.SetFloat("SFXVol", PlayerPrefs.GetFloat("Set_sfx"));
    }

    public void Menu_MusicButton()
    {
        SfxVol.value = PlayerPrefs.GetFloat("Set_sfx");
        music_Vol.value = PlayerPrefs.GetFloat("Set_music");
    }

    public void Hint__()
    {
        if (PlayerPrefs.GetInt("Hint") == 100)
           Helper.isOn = false;
        else
            Helper.isOn = true;
    }

    public void Hint_brother()
    { 
        if (Helper.isOn == true)
        {
            PlayerPrefs.SetInt("Hint", 200);
        }
        else
            PlayerPrefs.SetInt("Hint", 100);
    }
}
