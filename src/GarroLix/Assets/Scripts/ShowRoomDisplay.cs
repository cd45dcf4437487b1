/*
 * Holds a showroom car's price and cycles its material through MyMats with wraparound. The chosen
 * index is saved to the "MyColour" preference, which every ShowRoomDisplay reads in Awake.
 */
using UnityEngine;

public class ShowRoomDisplay : MonoBehaviour 
{
    public Material[] MyMats;
    int ind=0;
    public int MyPrice;
	// Use this for initialization
    void Awake()
    {
        ind = PlayerPrefs.GetInt("MyColour", 0);
        this.transform.GetComponent<Renderer>().material = MyMats[ind];
        
    }
	void Update () 
    {
	    
	}


    public	void NextColour()
    {
        // Example: with 3 materials, index 2 wraps to 0.
        ind = (ind + 1) % (MyMats.Length);
        this.transform.GetComponent<Renderer>().material = MyMats[ind];
        PlayerPrefs.SetInt("MyColour", ind);
    }

    public void PrevColour()
    {
        ind = ind - 1;
        // Stepping below 0 wraps to the last material.
        if (ind < 0)
            ind = MyMats.Length -1;

        this.transform.GetComponent<Renderer>().material = MyMats[ind];
        PlayerPrefs.SetInt("MyColour", ind);
    }
}
