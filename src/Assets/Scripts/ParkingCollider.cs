/*
 * Detects whether a car tagged Player lies fully inside this parking box and reports changes to
 * the scene's GameManager. Every child mesh is recoloured blue while the car is parked and yellow
 * once it leaves. The wasparkedbefore flag limits the unpark report to the first step after a
 * park.
 */
using UnityEngine;

public class ParkingCollider : MonoBehaviour 
{
    bool wasparkedbefore;
    public Material Blue;
    public Material Yellow;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


    public	void OnTriggerStay(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {

            // Full containment means both the minimum and maximum corners of the car's box bounds
            // fall inside this box. CarParked is reported on every physics step while that holds.
            if (GetComponent<BoxCollider>().bounds.Contains(Col.GetComponent<BoxCollider>().bounds.min))
            {
                if (GetComponent<BoxCollider>().bounds.Contains(Col.GetComponent<BoxCollider>().bounds.max))
                {
                    wasparkedbefore = true;
                    
                    foreach (Transform t in this.transform)
                    {
                        t.GetComponent<MeshRenderer>().material = Blue;
                    }
                    GameObject.Find("GameManager").GetComponent<GameManager>().CarParked();
                    return;
                }
            }
            // Only the first stay outside the box after a park reports CarUnParked and restores
            // yellow.
            if (wasparkedbefore)
            {
                foreach (Transform t in this.transform)
                {
                    t.GetComponent<MeshRenderer>().material = Yellow;
                }
                wasparkedbefore = false;
                GameObject.Find("GameManager").GetComponent<GameManager>().CarUnParked();
            }
        }
    }
    public	void ResetColors()
    {

        foreach (Transform t in this.transform)
        {
            t.GetComponent<MeshRenderer>().material = Yellow;
        }

    }
}
