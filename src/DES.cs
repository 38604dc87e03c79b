/*
 * Kills the player when it collides with this object. Start caches the player, the death smoke,
 * the hit sound and the roll sound by tag. A collision with the Player tag then raises the shared
 * death flag, plays the smoke at the player's position and rotation, stops the roll sound,
 * destroys the player and plays the hit sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
public class DES : MonoBehaviour {

    // Use this for initialization
    Game_info_handle game_info;
        AudioSource player_collide;
    AudioSource Roll_sound;
    ParticleSystem Player_dead_smoke;
    Transform player;
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        Player_dead_smoke = GameObject.FindGameObjectWithTag("Smoke").GetComponent<ParticleSystem>();
        // The smoke is stopped at start so it only shows when a death is triggered here.
        Player_dead_smoke.Stop();
        game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        player_collide = GameObject.FindGameObjectWithTag("Col").GetComponent<AudioSource>();
        player_collide.enabled = true;
        Roll_sound = GameObject.FindGameObjectWithTag("Roll_sound").GetComponent<AudioSource>();
        if ( !(Roll_sound.enabled))
        {
            Roll_sound.enabled = true;
        }
        

    }
    //collision function
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag =="Player")
        {
                     
             game_info.Player_dead = true;
             Player_dead_smoke.transform.position = player.position;
             Player_dead_smoke.transform.rotation = player.rotation;
             Player_dead_smoke.Play();
            Roll_sound.Stop();           
            Destroy(col.gameObject);
            player_collide.Play();
            



        }
    }
}
