/*
 * A collectible that bobs and spins using the shared Par_for vectors, takes a random color that
 * sets its score bonus, and is drawn toward the player by the magnet perk. When the player touches
 * it, it plays the pickup sound and particles, adds one coin and the color bonus to
 * Game_info_handle, and updates the coin label.
 */
using UnityEngine;

public class Pick_ups : MonoBehaviour {

    float X_value;
    float Y_value;
    AudioSource pickerSFX_;
    bool top;
    ParticleSystem Buff_par;
    GameObject Main_player;
    Game_info_handle Game_info_;
    Game_info_handler_2 Game_info_2;
    float player_radius;
   float color_Value;
   float Maximum_value_of_color;
    Material Mat_of_OBJ;
    Renderer rend_color;
     int color_score_values_by_color;
    Color Red_color = Color.red;
    Color grey_color = Color.grey;
    Color Yellow_color = Color.yellow;
   



    // Use this for initialization
    void Start () {
        

        rend_color = GetComponent<Renderer>();


 Maximum_value_of_color = 3;
 // The float roll between 0 and 3 picks the color: below 1 gives red worth 4, between 1 and 2 grey
 // worth 7, and above 2 yellow worth 5; a roll of 1.6 gives grey and 7 points.
 color_Value = Random.Range(0, Maximum_value_of_color);

if (color_Value < 1)
 {
            rend_color.material.color = Red_color;
     color_score_values_by_color = 4;
        }
if (color_Value < 2 && color_Value > 1)
 {
            rend_color.material.color = grey_color;
     color_score_values_by_color = 7;
        }
if (color_Value < Maximum_value_of_color && color_Value > 2)
 {
            rend_color.material.color = Yellow_color;
     color_score_values_by_color = 5;
    }


        


        pickerSFX_ = GameObject.FindGameObjectWithTag("Picker_sound").GetComponent<AudioSource>();
        Buff_par = GameObject.FindGameObjectWithTag("Par").GetComponent<ParticleSystem>(); 
        top = true;
        Game_info_ = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        Game_info_2 = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handler_2>();
        Main_player = GameObject.FindGameObjectWithTag("Player");
        // The spawn x is kept so that any sideways drift, such as from the magnet pull, can be
        // detected below.
        X_value = transform.position.x;
        Y_value = transform.position.y;
        pickerSFX_.enabled = true;
        
    }

    // Update is called once per frame
    void Update()
    {
     
       if(Main_player != null)
        {
            // Distance is only refreshed while the player exists; the checks below also require a
            // non-null player.
            player_radius = Vector3.Distance(Main_player.transform.position, transform.position);
        }
       

        Behaviour_Pick_ups();
    }
    //play sound and load updated data
    void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            pickerSFX_.Play();
            Buff_par.transform.position = transform.position;
            
            Buff_par.Play();
            // Destroy takes effect after the current frame's update, so the score lines below
            // still run.
            Destroy(gameObject);
            Game_info_.coins_ += 1;
            Game_info_.CountCoins.text = Game_info_.coins_.ToString();
            Game_info_.score_ += color_score_values_by_color;
        }
    }
    void Color_and_type()
    {
       
    }
    //handle pick_ups beahviour
    void Behaviour_Pick_ups()
    {
        //base movement for top to bottom
        if (top)
        {
            transform.position += Game_info_.Par_for_down;

            // Bobbing reverses direction below y 0.9 and above y 2.4.
            if (transform.position.y < .9f)
            {
                top = !top;
            }

            transform.eulerAngles += Game_info_.Par_for_rotation_plus;
        }
        //base movement for bottom to top
        if (!top)
        {
            transform.position += Game_info_.Par_for_up;
            if (transform.position.y > 2.4f)
            {
                top = !top;
            }

            transform.eulerAngles += Game_info_.Par_for_rotation_minus;
        }


        //magnet function
        if (Game_info_2.Mag_ && player_radius < 15 && Main_player != null)
        {

            // Translating by the full offset times 30 times delta makes the pull faster the
            // farther away the pick-up is: at 10 units and 0.02 s it moves 6 units that frame.
            Vector3 to_player = Main_player.transform.position - transform.position;
            transform.LookAt(Main_player.transform.position);
            transform.Translate(to_player * Time.deltaTime * 30, Space.World);
           
        }
        //fix pick ups position
        if (X_value != transform.position.x&& player_radius < 15 && Main_player != null)
        {
            // Once a pick-up has left its spawn x, for example after a magnet pull, it keeps
            // homing at half the magnet rate even after the perk ends.
            Vector3 to_player = Main_player.transform.position - transform.position;
            transform.LookAt(Main_player.transform.position);
            transform.Translate(to_player * Time.deltaTime * 15, Space.World);
           
        }
    }
}
