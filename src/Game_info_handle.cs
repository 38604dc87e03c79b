/*
 * Holds the per-scene game state that other scripts read each frame: it ramps tile and player
 * speed with elapsed time, counts score, and handles death and pause. Update runs ScoreManager and
 * Speed_manager first, then PlayerDead and the pause block, so death and pause values override the
 * speed ramp within the same frame. Pause switches between paused and running, saving timers and
 * player speed when pausing and restoring them when resuming. Pick-ups read the Par_for vectors,
 * tiles read Tile_speed_handler and Tile_movement_, and the player reads Player_speed_handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_info_handle : LANDELIO
{
    // Use this for initialization
    //delclear all globals
    public float Tile_speed_handler;
    public float Player_speed_handler;
    public float timer;
    public int coins_;
    public int score_;
    float score_timer;
    public  bool Player_dead;
    float dead_timer_for_smoth_stop;
    GameObject level_object; 
    float Levels_timer;
    float Levels_finish_time;
    public Text CountCoins;
    public Text ScoreCount;
    public GameObject DeadPnl;
    public GameObject PausePnl;
    public bool Game_pause;
   /// <summary>
   /// Per-frame bob and spin offsets added by pick-ups; the pause block zeroes all four so pick-ups
   /// freeze in place.
   /// </summary>
   public Vector3 Par_for_up;
    public Vector3 Par_for_down;
    public Vector3 Par_for_rotation_plus;
    public Vector3 Par_for_rotation_minus;
    float Tem_of_player_speed;
    float Tem_of_score_timer;
    float Tem_of_level_speed;
    float temp_timer;
    float Tem_levels_timer;
    public bool Tile_movement_;
    public GameObject[] First_inst_obj;
    public GameObject[] Selected_player;
    float timer_for_camera_shake;
    float duration_for_camera_shake;
    public Camera cam;
    ButtonScript Bs;
    int H_score_temp;
    int cointotal;
    void Start () {
        
        coins_ = 0;
		CountCoins.text = coins_.ToString();
        // The saved coin total and high score are read once here; PlayerDead adds to these
        // snapshots, so its repeated writes store the same values each frame.
        cointotal = PlayerPrefs.GetInt("Coins");
        H_score_temp = PlayerPrefs.GetInt("High_score");
        score_ = 0;
        ScoreCount.text = score_.ToString();
        //find btn script
        Bs = GameObject.FindGameObjectWithTag("Bs").GetComponent<ButtonScript>();
        duration_for_camera_shake = .5f;
        timer_for_camera_shake = 0;
        // Writing 1 here means the check below always passes and Selected_player[0] is spawned.
        PlayerPrefs.SetInt("Player_selection_values", 1);
        Tile_movement_ = true;
        Game_pause = false;
        // Time.deltaTime is baked in once, so the bob step stays fixed to the start frame's delta;
        // at 0.02 s the step is 0.01 units per frame.
        Par_for_up = Vector3.up / 2f * Time.deltaTime;
        Par_for_down = Vector3.down / 2f * Time.deltaTime;
        Par_for_rotation_plus = Vector3.up; 
        Par_for_rotation_minus = Vector3.down;
        level_object = GameObject.Find("Level_Selector");
        // These starting speeds last only until the first Update, where Speed_manager replaces
        // them with 10 and 17.
        Tile_speed_handler =0.3f;
        Player_speed_handler =20;
        //instantiate player
        Instantiate(First_inst_obj[0], Vector3.zero, Quaternion.identity);
        // Two million seconds, so the level stop in Speed_manager is not reached in ordinary play.
        Levels_finish_time = 2000000;
        if(PlayerPrefs.GetInt("Player_selection_values", 1) ==1)
        {
            Instantiate(Selected_player[0], new Vector3(-2.5f, 1.5f, -43.7f), Quaternion.identity);
        }
        
        
	}
	
	// Update is called once per frame
	void Update () {
        //call all functions each frame
        temp_timer += Time.deltaTime;
        Levels_timer += Time.deltaTime;
        ScoreManager();
        Speed_manager();
        if(Player_dead)
        {
            
            // PlayerDead runs after Speed_manager so its slowed or zero speeds win over the ramp
            // each frame.
            PlayerDead();
            if (Bs.DeadPnl)
            {
                DeadPnl.SetActive(true);
                PausePnl.SetActive(false);
            }
            else
            {
                DeadPnl.SetActive(false);
            }
            //shake camera when player hit objs  
            if (timer_for_camera_shake < duration_for_camera_shake)
            {
                // During the first 0.5 s after death, each frame nudges the camera by a new random
                // offset of up to 0.5 units from its current spot, so the offsets accumulate.
                cam.transform.position = Camera_shake(cam.transform.position, .5f);
                timer_for_camera_shake += Time.deltaTime;
            }
        }
        //game resume/pause
        if(Game_pause)
        {
            // These resets repeat on every paused frame; Pause saved the running values beforehand
            // and restores them on resume.
            timer = 0;
            score_timer = 0;
            Player_speed_handler = 0;
            // The player is destroyed on death, so its speed is zeroed only while it exists.
            if (GameObject.FindGameObjectWithTag("Player") != null)
                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().HVel = 0;
            Levels_timer = 0;
            Tile_movement_ = false;
             Par_for_up = Vector3.zero;
     Par_for_down = Vector3.zero;
     Par_for_rotation_plus = Vector3.zero;
     Par_for_rotation_minus = Vector3.zero;    
        }


    }
   
    private void PlayerDead()
    {
        // This runs on every frame while dead, each time from the same start snapshot: 120 saved
        // coins plus 8 this run stores 128, not a growing total.
        PlayerPrefs.SetInt("Coins", cointotal + coins_);
        if(H_score_temp < score_)
        {
            PlayerPrefs.SetInt("High_score", score_);
        }   
        else   
        {
            PlayerPrefs.SetInt("High_score", H_score_temp);
        }
        Player_speed_handler = 0;
        timer = 0;
        // Because timer restarts from zero, Speed_manager sets tile speed back to 10 each frame.
        // Tiles therefore move at 10 for the first 0.5 s after death, then at 0.05, 0.02 and 0.01,
        // and stop after 2 s.
        dead_timer_for_smoth_stop += Time.deltaTime;
        //slow tile movement here
        if (dead_timer_for_smoth_stop > .5)
        {
            Tile_speed_handler = .05f;
        }
        if (dead_timer_for_smoth_stop > 1)
        {
            Tile_speed_handler = .02f;
        }
        if (dead_timer_for_smoth_stop > 1.5)
        {
            Tile_speed_handler = .01f;
        }
        if (dead_timer_for_smoth_stop > 2)
        {
            Tile_speed_handler = 0;
        }
    }

    private void ScoreManager()
    {
        score_timer += Time.deltaTime;
        //upadte lable that shows coins and score
        if (score_timer >= .25 && !Player_dead)
        {
            // One point per 0.25 s of survival, so 10 s alive earns about 40 points before pick-up
            // bonuses.
            score_++;
            ScoreCount.text = score_.ToString();
            score_timer = 0;
        }
    }
    private void Speed_manager()
    {
        //speed manager smooth******************
        timer += Time.deltaTime;
        //change speed
        if (timer > 0)
        {
            // The checks run in order and the last one that passes wins: at 23 s tiles get 14 and
            // the player 21, and from 110 s on the values stay at 30 and 40.
            Tile_speed_handler = 10;
            Player_speed_handler =17;
        }
        if (timer > 5f)
        {
            Tile_speed_handler = 11;
            Player_speed_handler =18;
        }
        if (timer >10f)
        {
            Tile_speed_handler = 12f;
            Player_speed_handler = 19;
        }
        if (timer > 15f)
        {
            Tile_speed_handler = 13;
            Player_speed_handler = 20;
        }
        if (timer > 20f)
        {
            Tile_speed_handler = 14;
            Player_speed_handler = 21;
        }
        if (timer > 25f)
        {
            Tile_speed_handler = 15;
            Player_speed_handler = 22;
        }
        if (timer > 30f)
        {
            Tile_speed_handler = 16;
            Player_speed_handler = 23;
        }
        if (timer > 35f)
        {
            Tile_speed_handler = 17f;
            Player_speed_handler = 24;
        }
        if (timer > 40f)
        {
            Tile_speed_handler = 18;
            Player_speed_handler = 25;
        }
        if (timer > 45f)
        {
            Tile_speed_handler = 19;
            Player_speed_handler = 26;
        }
        if (timer > 50f)
        {
            Tile_speed_handler = 20;
            Player_speed_handler = 27;
        }
        if (timer > 55f)
        {
            Tile_speed_handler = 21;
            Player_speed_handler = 28;
        }
        if (timer > 60f)
        {
            Tile_speed_handler = 22;
            Player_speed_handler = 29;
        }
        if (timer > 70f)
        {
            Tile_speed_handler = 23;
            Player_speed_handler = 30;
        }
        if (timer > 80f)
        {
            Tile_speed_handler = 24;
            Player_speed_handler = 32f;
        }
        if (timer > 90f)
        {
            Tile_speed_handler = 26;
            Player_speed_handler = 35;
        }
        if (timer > 100f)
        {
            Tile_speed_handler = 28;
            Player_speed_handler = 40;
        }
        if (timer > 110f)
        {
            Tile_speed_handler =30;
            Player_speed_handler = 40;
        }
        if (timer > 120f)
        {
            Tile_speed_handler = 30;
            Player_speed_handler = 40 ;
        }
        if (timer > 130f)
        {
            Tile_speed_handler = 30;
            Player_speed_handler = 40 ;
        }
        if (timer > 140f)
        {
            Tile_speed_handler = 30;
            Player_speed_handler = 40;
        }
        if (timer > 150f)
        {
            Tile_speed_handler = 30;
            Player_speed_handler = 40f;
        }
        //speed manager smooth******************




        //leveling up level speed manager stop
        if (Levels_timer >= Levels_finish_time)
        {
            // When the level timer reaches its finish time, both speeds are forced to zero after
            // the ramp has set them.
            Tile_speed_handler = 0;
            Player_speed_handler = 0;
        }
        
    
    }

    //function to for pause game
    public void Pause()
    {
        //stop all things
        if(Game_pause == false && temp_timer>.2f)
        { 
       // The two branches run in sequence; resetting temp_timer here makes the resume branch's 0.2
       // s check fail in the same call, so one call only pauses.
       Game_pause =  !Game_pause;
             Tem_of_player_speed = Player_speed_handler;
     Tem_of_score_timer = score_timer;
     Tem_of_level_speed = timer;
     temp_timer = 0;
     Tem_levels_timer = Levels_timer;
            Bs.Pause_panel = true;
        }
        //resume all
         if(Game_pause == true && temp_timer>.2f)
        {
             // Resume restores the saved timers and speed and rebuilds the pick-up vectors with
             // the current frame's delta; temp_timer again requires 0.2 s before the next toggle.
             Game_pause = !Game_pause;
            Tile_movement_ = true;
           Player_speed_handler = Tem_of_player_speed;
           score_timer = Tem_of_score_timer;
           timer = Tem_of_level_speed;
           temp_timer = 0;
           Levels_timer = Tem_levels_timer;
            Par_for_up = Vector3.up / 2f * Time.deltaTime;
            Par_for_down = Vector3.down / 2f * Time.deltaTime;
            Par_for_rotation_plus = Vector3.up;
            Par_for_rotation_minus = Vector3.down;
            Bs.Pause_panel = false;
        }
        

        

    }
}
