/*
 * Circles above the active level's "park 1" / "yellow aerrow" marker: when that target changes it
 * jumps onto it, otherwise it sits at height 30 looking straight down, turning a little over one
 * degree each frame.
 */
using UnityEngine;

public class IntroCamera :  MonoBehaviour
{
    public MissionHandler MH;
    public Transform Center;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (Center == null || Center != MH.ActiveLevel.transform.Find("park 1").Find("yellow aerrow"))
	    {
	        Center= MH.ActiveLevel.transform.Find("park 1").Find("yellow aerrow");
	        if (transform.position != Center.position)
	        {
	            transform.position = Center.position;
	        }
	    }
	    else
	    {
	        transform.position = new Vector3(Center.position.x, 30,Center.position.z);
	        transform.localEulerAngles = new Vector3(90, (transform.localEulerAngles.y + 1.02f) + Time.deltaTime);
	    }
	}
}
