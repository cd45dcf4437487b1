using UnityEngine;

public class RanAwayCollider : MonoBehaviour {
    public GameManager GM;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision Coll)
    {

        // Checks the root name so that colliders on child objects of an "Enemy" also end the game.
        if (Coll.transform.root.name.Contains("Enemy"))
        {
            Debug.Log("MissionFail");
            GM.Endgame("Criminal Has ran away");
            
        }
    }
}
