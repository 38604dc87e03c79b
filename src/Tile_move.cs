/*
 * Moves a track tile along negative z at the speed set by Game_info_handle, and spawns one random
 * tile 100 units ahead each time the player leaves its trigger. Tiles destroy themselves past z
 * -130, so the track is a rolling chain of instances.
 */
using UnityEngine;

public class Tile_move : MonoBehaviour {

    // Use this for initialization
    public float Tiles_speed;
    public GameObject[] Tiles_array;
    GameObject Random_selcted_Tile;
    int random_tile_num;
    GameObject Temp_tile;
    int random_id;
    
    Game_info_handle Game_info;
   
    void Start () {
        Game_info = GameObject.FindGameObjectWithTag("Game_info").GetComponent<Game_info_handle>();
        // Chosen once per tile; every successor this tile spawns is named tile plus this number.
        random_id = Random.Range(1, 100000);
    }
	
	// Update is called once per frame
	void Update () {
        // Tiles behind z -130 are removed so passed tiles do not accumulate.
        if (transform.position.z < -130)
        {
            Destroy(this.gameObject);
        }

        
        Tiles_speed = Game_info.Tile_speed_handler;
        Tile_movement();


	}
    //instantiate onexit other tile and load with diffrent id
    void OnTriggerExit(Collider Main_player)
    {
        if (Main_player.tag == "Player")
        {
         
            // Integer Range(1,11) gives 1 to 10, mapped to the Tiles_array index one lower; a roll
            // of 10 uses Tiles_array[9], so the array needs ten prefabs.
            random_tile_num = Random.Range(1, 11);
      

            if(random_tile_num == 1)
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


            


         
           
            

            // The new tile is placed 100 units further along z with this tile's x, y and rotation.
            Temp_tile = Instantiate(Random_selcted_Tile, new Vector3(transform.position.x, transform.position.y, transform.position.z + 100), transform.rotation);
            
            Temp_tile.name = "tile" + random_id;


           
        }
    }
   
    //handle tile movement
    private void Tile_movement()
    {
        // While paused, Tile_movement_ is false, so tiles hold still whatever Tile_speed_handler
        // holds.
        if (Game_info.Tile_movement_)
        {
            transform.position += Vector3.back * Time.deltaTime * Game_info.Tile_speed_handler;
        }
    }
}
