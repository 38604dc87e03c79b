/*
 * Drives the rolling player in physics steps. Each FixedUpdate copies the current speed from
 * Game_info_handle, raycasts from four side markers to find which face touches ground, and sets
 * horizontal velocity from touch input. A side's flag is set when its ray hits Ground, which
 * clears the other three, so the roll sound plays once per face change rather than on every step.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    // Use this for initialization
    Rigidbody rb_player;
    public float Speed;
    [SerializeField]
    float GT_values;
    Vector3 Store_local;
    Game_info_handle Game_info;
    AudioSource Roll_sound;
    float Sound_timer;
    public float Check_distance_of_ground;

    public Transform up_side;
    RaycastHit up_hit_info;
    Ray up_ray;
    public bool B_up;

    public Transform Down_side;
    RaycastHit Down_hit_info;
    Ray Down_ray;
    public bool B_down;

    public Transform Right_side;
    RaycastHit Right_hit_info;
    Ray Right_ray;
    public bool B_right;
   
    public Transform Left_side;
    RaycastHit Left_hit_info;
    Ray Left_ray;
    public bool B_left;
     TouchScript TouchS;
    public float HVel;

    void Start () {
        rb_player = GetComponent<Rigidbody>();
        TouchS = Camera.main.GetComponent<TouchScript>();

        B_left = false;
        B_up   = false;
        B_down = false;
        B_right = false;
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        // Speed is refreshed every FixedUpdate, so zeroing Player_speed_handler on pause or death
        // stops sideways movement.
        Speed = Game_info.Player_speed_handler ;
        Roll_sound = GameObject.FindGameObjectWithTag("Roll_sound").GetComponent<AudioSource>();

        
        
    }
   

    void FixedUpdate () {

        

        Speed = Game_info.Player_speed_handler;
        Roll();
        Movement();
    }
    void Roll()
    {
        
        

        up_ray = new Ray(up_side.transform.position, transform.up);
        // The !B_up test keeps the sound from retriggering while the same face stays down.
        if (Physics.Raycast(up_ray, out up_hit_info, Check_distance_of_ground) &&  up_hit_info.collider.tag == "Ground"  && !B_up)
        {
            Roll_sound.PlayDelayed(.02f);
           
            B_up = true;
            B_down = false;
            B_left = false;
            B_right = false;


        }



        Down_ray = new Ray(Down_side.transform.position, -transform.up);
        if (Physics.Raycast(Down_ray, out Down_hit_info, Check_distance_of_ground) &&  Down_hit_info.collider.tag == "Ground" && !B_down)
        {
            Roll_sound.PlayDelayed(.02f);


            B_up = false;
            B_down = true;
            B_left = false;
            B_right = false;

        }


        Right_ray = new Ray(Right_side.transform.position, -transform.right);
        if (Physics.Raycast(Right_ray, out Right_hit_info, Check_distance_of_ground) &&  Right_hit_info.collider.tag == "Ground" && !B_right)
        {
            Roll_sound.PlayDelayed(.02f);


            
            B_up = false;
            B_down = false;
            B_left = false;
            B_right = true;
        }

        Left_ray = new Ray(Left_side.transform.position, transform.right);
        if (Physics.Raycast(Left_ray, out Left_hit_info, Check_distance_of_ground) && Left_hit_info.collider.tag == "Ground" && !B_left)
        {
            Roll_sound.PlayDelayed(.02f);

            B_up = false;
            B_down = false;
            B_left = true;
            B_right = false;
            
        }



    }
    public void Movement()
    {
         // Trans_values comes from the main camera's TouchScript, which is fetched in Start.
         float touch_vel = TouchS.Trans_values;
        
        // Height is reset to 1.5 on every step, so any vertical physics motion is undone.
        rb_player.transform.position = new Vector3(transform.position.x,1.5f,transform.position.z);
        Store_local = rb_player.velocity;
        // Only x velocity is set, from touch value times speed: a touch value of 0.5 at speed 20
        // gives 10 units per second sideways, while y and z keep the rigidbody's values.
        Store_local.x = touch_vel * Speed;
        rb_player.velocity = Store_local;

    }
}
