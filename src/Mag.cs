using UnityEngine;

/// <summary>
/// Magnet pickup: on player contact turns the magnet on, restarting its full duration, then removes
/// itself.
/// </summary>
public class Mag : MonoBehaviour {

    // Use this for initialization
    AudioSource PerK_pickup_sfx;
    Game_info_handler_2 Game_info_handler_2;
   void Start () {

        Game_info_handler_2 = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handler_2>();
        PerK_pickup_sfx = GameObject.FindGameObjectWithTag("Perk_sfx").GetComponent<AudioSource>();
        PerK_pickup_sfx.enabled = true;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    //play sound on enter and update values and destroy it
    void OnTriggerEnter(Collider player)
    {
        if(player.tag =="Player")
        {
            PerK_pickup_sfx.Play();
            Game_info_handler_2.Mag_ = true;
            // Resetting the timer means a second magnet extends the effect rather than adding to
            // the leftover time.
            Game_info_handler_2.Mag_timer = 0;
            Destroy(gameObject);
        }
    }

    
}
