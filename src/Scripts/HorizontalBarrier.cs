/*
 * Swings the object about its local x axis by xVal degrees per frame between 300 and 0, waits
 * three seconds at each end, then reverses direction.
 */
using UnityEngine;

public class HorizontalBarrier : MonoBehaviour
{
    float timer = 0;
    bool stopped = false;
    float xVal = -.3f;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
        Debug.Log(transform.localEulerAngles.x);
        if (stopped)
	    {
	        timer = timer + Time.deltaTime;
	        if (timer >= 3)
	        {
	            timer = 0;
	            stopped = false;
	            xVal = -xVal;
	        }
            return;
	    }
        transform.Rotate(xVal,0,0);

	    // Turning down from 0 wraps to 359.7 and falls until it drops below 300; turning up from
	    // 300 wraps past 360 to a small angle, which is below 300 and snaps to 0.
	    if (xVal < 0)
	    {
	        if (transform.localEulerAngles.x < 300)
	        {
	            if (transform.localEulerAngles.x > 0)
	            {
	                stopped = true;
	                timer = 0;
	                transform.localEulerAngles = new Vector3(300, transform.localEulerAngles.y, transform.localEulerAngles.z);
	            }
            }
	    }
	    if (xVal > 0)
	    {
	        if (transform.localEulerAngles.x < 300)
	        {
	            stopped = true;
	            timer = 0;
	            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);
	        }
	    }

	}
}
