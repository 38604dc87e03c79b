/*
 * Each physics step, sets the Rigidbody's x and z velocity from the Horizontal and Vertical axes
 * and keeps its y velocity.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float Speed;
    private Vector3 Store_local;

    private Rigidbody PlayerRigBody;

    // Use this for initialization
    void Start()
    {
        PlayerRigBody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        Movement();
    }

    void Movement()
    {
        float movingX = Input.GetAxis("Horizontal");
        float movingY = Input.GetAxis("Vertical");
        Store_local = PlayerRigBody.velocity;

        Store_local.x = movingX * Speed;
        Store_local.z = movingY * Speed;

        PlayerRigBody.velocity = Store_local;
    }
}
