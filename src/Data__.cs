/*
 * Loads the saved high score and lifetime coin count once at start. Then, on every frame while
 * Game_info_handle reports the player dead, it writes a higher score and the updated coin total
 * back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Data__ : MonoBehaviour {

    // Use this for initialization
    Game_info_handle Game_info;
    string Player_name;
    public int Temp_High_score;
    public int Temp_Coins_bag;
    string High_score = "High Score";
    string All_time_coins = "Total_coins__Bag";
   
    void Start () {
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        Temp_High_score = PlayerPrefs.GetInt(High_score);
        Temp_Coins_bag = PlayerPrefs.GetInt(All_time_coins);
       
    }
	
	// Update is called once per frame
	void Update () {

        Data_save_system();
           
	}
    //save high_score and coins in player 
    private void Data_save_system()
    {
        if(Game_info.Player_dead)
        {
            if(Game_info.score_> Temp_High_score)
            {
                PlayerPrefs.SetInt(High_score, Game_info.score_);
            }
            // Temp_Coins_bag is never updated, so repeated frames write the same sum: 50 saved
            // plus 7 collected stores 57 on each frame.
            PlayerPrefs.SetInt(All_time_coins, (Temp_Coins_bag + Game_info.coins_));
            
            
        }
    }
}
