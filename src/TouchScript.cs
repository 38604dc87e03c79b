/*
 * Turns touches into a steering value. A touch that begins right or left of the Player-tagged
 * object's screen position sets a flag, and Steer moves Trans_values toward 1 or -1 while the flag
 * holds and eases it back to 0 after release. Steer runs before touches are read, so a new touch
 * takes effect next frame.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour
{
    private GameObject target;
    private Camera camera;
    bool Once_checker;
    public float Trans_values;
    bool Left, Right;
     bool leftLast, rightLast;
    float speed = 5f;

    void Start()
    {
        camera = GetComponent<Camera>();

        Once_checker = false;
        Left = false;
        Right = false;
    }

    void Update()
    {
        Steer();
        // The target is cached the first frame a Player exists; the second check searches again
        // each frame and skips touches when none is found.
        if (GameObject.FindGameObjectWithTag("Player") != null && !Once_checker)
        {
            target = GameObject.FindGameObjectWithTag("Player");
            Once_checker = true;
        }
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            Vector3 target_on_screen = camera.WorldToScreenPoint(target.transform.position);

            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {
                    //move right

                    if (touch.position.x > target_on_screen.x)
                        Right = true;


                    if (touch.position.x < target_on_screen.x)
                        Left = true;

                }



                else if (touch.phase == TouchPhase.Ended)
                {
                    // Any ending touch clears both flags, even while another finger stays down.
                    Left = false;
                    Right = false;
                }
            }
        }
    }




    void Steer()
    {

        if (Right == true)
        {
            if (leftLast == true)
                Trans_values = 0.1f;
            leftLast = false;
            rightLast = true;
            // From 0, adding 0.08 per frame reaches the clamp of 1 after 13 frames (1.04 clamped).
            Trans_values = Trans_values + 0.08f;
            Trans_values = Mathf.Clamp(Trans_values, -1f, 1f);
        }
        if (Left == true)
        {
            if (rightLast == true)
                Trans_values = 0.01f;
            rightLast = false;
            leftLast = true;
            Trans_values = Trans_values - 0.08f;
            Trans_values = Mathf.Clamp(Trans_values, -1f, 1f);
        }


        if (Left == false && Right == false)
        {

            // Decays 0.04 per frame and snaps to 0 below 0.1: 0.2 goes to 0.16, then 0.12, then 0.
            if (Trans_values > 0f)
            {
                Trans_values = Trans_values - 0.04f;

                if (Trans_values < 0.1f)
                    Trans_values = 0f;
            }

            if (Trans_values < 0f)
            {
                Trans_values = Trans_values + 0.04f;

                if (Trans_values > -0.1f)
                    Trans_values = 0f;
            }
        }

    }
}
