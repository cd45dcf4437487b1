/*
 * Toggles every child UITexture together. OnClick flips a shared flag, which starts true, and
 * applies it to each child; TurnON forces the flag back on. Each child must carry a UITexture
 * component.
 */
using UnityEngine;

public class RearCamerasClick : MonoBehaviour {
    bool Activate = true;
    
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnClick()
    {
        Activate = !Activate;

        foreach (Transform t in this.transform)
        {
            t.GetComponent<UITexture>().enabled = Activate;
        }
    }

    public void TurnON()
    {
        Activate = true;

        foreach (Transform t in this.transform)
        {
            t.GetComponent<UITexture>().enabled = Activate;
        }
    }
}
