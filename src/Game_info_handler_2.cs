using UnityEngine;

/// <summary>
/// Holds the magnet state; Mag pickups turn it on and it switches itself off after Mag_duration
/// seconds of unpaused time.
/// </summary>
public class Game_info_handler_2 : MonoBehaviour {

    // Use this for initialization
    public bool Mag_;
    public float Mag_duration;
    public float Mag_timer;
    Game_info_handle Game_info;
    
    void Start () {

        Mag_duration = 10;
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
       
    }
	
	// Update is called once per frame
	void Update () {
        Magnet_();

    }
    //stop magnet effect when it time ends
    private void Magnet_()
    {
        // Time spent paused does not count toward the magnet duration.
        if(Mag_ && !Game_info.Game_pause)
        {
            Mag_timer += Time.deltaTime;
            if(Mag_timer >= Mag_duration)
            {
                Mag_timer = 0;
                Mag_ = false;
            }
        }
    }
}
