using UnityEngine;

/// <summary>
/// Obstacle component that only caches its Rigidbody and the game info on start.
/// </summary>
public class OBS : MonoBehaviour {

    // Use this for initialization
    Rigidbody rb_obs;
    Game_info_handle Game_info;
    Vector3 Obs_pos;
    Quaternion Obs_rot;
    Vector3 Obs_velocity;
    Vector3 Obs_velocity_2;
    bool Once_call;
    void Start () {
        rb_obs = GetComponent<Rigidbody>();
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        Once_call = true;
    }
	
	// Update is called once per frame
	void Update () {
        
       
    }
   
}
