using UnityEngine;
using UnityEngine.SceneManagement;

public class Des_Tile : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    //delete tile when it exits from camera view
    void OnTriggerEnter(Collider Tile)
    {

        // Only objects tagged "Tile" are removed; anything else passing through is left alone.
        if (Tile.tag == "Tile")
        {
            Destroy(Tile.gameObject);

        }

    }

}
