/*
 * Rolls once at start whether to spawn a perk at this spot.
 */
using UnityEngine;

public class SPAWN_ITEMS : MonoBehaviour {

    // Use this for initialization
    public GameObject perks;
    int Random_perk;
    GameObject perk_1;
    GameObject perk_2;

    void Start () {
        Random_perk = Random.Range(0,10);
        // Range(0,10) yields 0 to 9 and only 1 passes, a one in ten chance; the perk joins this
        // object's parent.
        if(Random_perk <= 1 && Random_perk > 0 )
        {
            perk_1 =Instantiate(perks, this.transform.position, Quaternion.identity);
            perk_1.transform.parent = gameObject.transform.parent;
            
           
        }
        
    }
	
	
}
