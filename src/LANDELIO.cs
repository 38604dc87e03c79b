/*
 * Base class with helper methods for derived scripts; Game_info_handle uses Camera_shake.
 */
using UnityEngine;

public class LANDELIO : MonoBehaviour
{
    protected int Square(int x) {
        return x * x;
    }

    protected Vector3 pos_(Vector3 x)
    {
        x.x = 2;
        x.y = 3;
        x.z = 4;
        return x;
    }


   //function to shake camera
   protected Vector3 Camera_shake(Vector3 camera_pos, float Shake_Amount)
    {
        // insideUnitCircle is a 2D vector, so the offset lies in the x-y plane within Shake_Amount
        // and z gets none.
        Vector3 Shake_pos = Random.insideUnitCircle * Shake_Amount;
        camera_pos = new Vector3(camera_pos.x+Shake_pos.x, camera_pos.y + Shake_pos.y, camera_pos.z + Shake_pos.z);

        return camera_pos;
    }




}
