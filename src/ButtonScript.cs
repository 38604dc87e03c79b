/*
 * Drives menu panels from button clicks: opening settings clears the DeadPnl flag, and the back
 * button hides settings, sets the flag again, and shows the pause panel again when Pause_panel is
 * set.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public GameObject MusicBttn;
    public GameObject SettingPnl;
    public GameObject DeadPnel;
    public GameObject PausePnl;
    public GameObject pause_button;
    public GameObject Quit_panel;
    public GameObject No_button;

    public bool Pause_panel;
    public bool DeadPnl = true;

    void Start()
    {

    }

    public void MusicButton()
    {

        SettingPnl.SetActive(true);

        DeadPnl = false;
    }
    public void NO_button()
    {

        pause_button.SetActive(true);
        Quit_panel.SetActive(false);

    }

    public void BackButton()
    {
        if (Pause_panel == false)
        {
            DeadPnl = true;

            SettingPnl.SetActive(false);
        }
        // Pause_panel is only read here, so it must be set before settings open for the pause
        // panel to return.
        if (Pause_panel == true)
        {
            SettingPnl.SetActive(false);
            DeadPnl = true;
            PausePnl.SetActive(true);

        }
    }
}
