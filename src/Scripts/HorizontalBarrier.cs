using UnityEngine;

public class HorizontalBarrier : MonoBehaviour
{
    float timer = 0;
    bool stopperd = false;
    float xVal = -.3f;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
        Debug.Log(transform.localEulerAngles.x);
        if (stopperd)
	    {
	        timer = timer + Time.deltaTime;
	        if (timer >= 3)
	        {
	            timer = 0;
	            stopperd = false;
	            xVal = -xVal;
	        }
            return;
	    }
        transform.Rotate(xVal,0,0);

	    if (xVal < 0)
	    {
	        if (transform.localEulerAngles.x < 300)
	        {
	            if (transform.localEulerAngles.x > 0)
	            {
	                stopperd = true;
	                timer = 0;
	                transform.localEulerAngles = new Vector3(300, transform.localEulerAngles.y, transform.localEulerAngles.z);
	            }
            }
	    }
	    if (xVal > 0)
	    {
	        if (transform.localEulerAngles.x < 300)
	        {
	            stopperd = true;
	            timer = 0;
	            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);
	        }
	    }

	}
}
