/*
 * Moves a menu background tile toward the camera at 11 units per second, spawns one random
 * successor 100 units ahead, and destroys itself after it passes a marker. In Start it finds the
 * scene objects named Spawn and heldes and uses their z positions as thresholds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Menu_BG : MonoBehaviour {

    // Use this for initialization
    GameObject spawn;
    float _timer_for_des;
    float spawn_timer;
    bool done;
    public GameObject[] Tiles_array;
    GameObject Random_selcted_Tile;
    int random_tile_num;
    bool dest;
    GameObject heldes;
    void Start () {
        _timer_for_des = 0;
        spawn_timer = 0;
        done = true;
        dest = false;
        spawn = GameObject.Find("Spawn");
       heldes = GameObject.Find("heldes");
    }
	
	// Update is called once per frame
	void Update () {
        //move trough z aaries and destroy itself when it exits from camera view
        transform.position += Vector3.back * Time.deltaTime * 11;
        // Once the tile is behind the heldes marker it is flagged, and the destroy countdown below
        // starts.
        if(transform.position.z< heldes.transform.position.z)
        {
            dest = true;
        }
        {

        


        //instantiate tiles randomly

        // spawn_timer only counts while this tile is behind the "Spawn" point, so the spawn happens
        // 5 seconds after that.
        if (transform.position.z < spawn.transform.position.z)
        {
            spawn_timer += Time.deltaTime;
        }
        // done lets each tile spawn only one successor.
        if (done && spawn_timer > 5)
        {
            done = false;
            // Integer Random.Range excludes the upper bound, giving 1 to 10, and each value maps
            // to the index one lower, so Tiles_array needs ten entries; a roll of 4 picks
            // Tiles_array[3].
            random_tile_num = Random.Range(1, 11);

            if (random_tile_num == 1)
            {
                Random_selcted_Tile = Tiles_array[0];
            }
            if (random_tile_num == 2)
            {
                Random_selcted_Tile = Tiles_array[1];
            }
            if (random_tile_num == 3)
            {
                Random_selcted_Tile = Tiles_array[2];
            }
            if (random_tile_num == 4)
            {
                Random_selcted_Tile = Tiles_array[3];
            }
            if (random_tile_num == 5)
            {
                Random_selcted_Tile = Tiles_array[4];
            }
            if (random_tile_num == 6)
            {
                Random_selcted_Tile = Tiles_array[5];
            }
            if (random_tile_num == 7)
            {
                Random_selcted_Tile = Tiles_array[6];
            }
            if (random_tile_num == 8)
            {
                Random_selcted_Tile = Tiles_array[7];
            }
            if (random_tile_num == 9)
            {
                Random_selcted_Tile = Tiles_array[8];
            }
            if (random_tile_num == 10)
            {
                Random_selcted_Tile = Tiles_array[9];
            }

            // The successor appears 100 units further along z with this tile's x, y and rotation,
            // so the tiles chain into a strip.
            Instantiate(Random_selcted_Tile, new Vector3(transform.position.x, transform.position.y, transform.position.z + 100), transform.rotation);
        }
            if (dest)
            {

                _timer_for_des += Time.deltaTime;
            }
            if (_timer_for_des > 5)
            {
                // The tile is destroyed 5 s after being flagged; at 11 units per second that is 55
                // units past the marker.
                Destroy(gameObject);
            }
        }
    }
}
