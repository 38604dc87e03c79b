using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Help panel: with the "Hint" setting at 200 it pauses the game once, half a second into the
/// scene, and shows the help image.
/// </summary>
public class Helping : MonoBehaviour {

    // Use this for initialization
    public Toggle dont_show__;
    Game_info_handle Game_info;
    float timer;
    bool First_time;
    public Image Image_Help;
    int Hint_;
    public Toggle THelp;
    bool Always;
    void Start () {
        
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        Always = true;
        First_time = true;

    }
	
	// Update is called once per frame
	void Update () {
        //call all functions each frame
        Hint_ = PlayerPrefs.GetInt("Hint");
        // The hint key is read every frame, so a change made by the toggles applies at once.
        if(Hint_ == 200 )
        {
            timer += Time.deltaTime;
            //show panel at a time 
            if (timer > .5 && First_time && Always)
            {
                // First_time makes the panel show only once per scene load; Always stops it after
                // the help toggle is used.
                First_time = false;
                Game_info.Pause();
                Image_Help.gameObject.SetActive(true);
            }
        }
        
		
	}
    //perfom action when button is clicikd
    public void DAdoo()
    {
        // Calls Pause again to resume, which only works if 0.2 s have passed since the panel
        // paused the game.
        Game_info.Pause();
       Image_Help.gameObject.SetActive(false);
    }

    public void Last_FUNX()
    {
        if (dont_show__.isOn)
        {
            PlayerPrefs.SetInt("Hint", 100);

        }
        
    }
    //call on click
    public void Hint__()
    {
        //check the saved state for hint toggle button
        
        if (Hint_ == 100)
        {
            THelp.isOn = false;
      
            
        }
       
    }
    //call on click
    public void  Hint_brother()
    {
        //check the saved state for hint toggle button
       
        if (THelp.isOn)
        {
            Always = false;
            PlayerPrefs.SetInt("Hint", 200);


        }
       

    }
}
