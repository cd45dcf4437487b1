/*
 * Ends the game through GameManager when this object collides: at once for anything tagged
 * Passenger, which is destroyed after a 4-second delay, or after ten collisions with objects not
 * tagged Road.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CollisionHandler : MonoBehaviour
{
    public GameManager GM;
    private bool once = true;
    private int hit = 10;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter(Collision Coll)
    {
        Debug.Log("hit: " + Coll.transform.name);

        if (Coll.transform.tag == "Passenger")
        {
            GM.Endgame("Civilian Casuality");
            Destroy(Coll.gameObject, 4f);
        }
        else
        {
            if (Coll.transform.tag != "Road")
            {
                // A hit past zero goes negative, so Endgame fires only on the tenth such collision
                // and not on later ones.
                hit--;
                if (hit == 0)
                {
                    GM.Endgame("Car Crashed");
                }
            }
        }
    }

    private void OnCollisionExit(Collision Coll)
    {
        if (Coll.transform.root.name.Contains("Enemy"))
        {
            once = true;
        }
    }

}
