/*
 * Forces Cam to a fixed 16:10 aspect ratio (1.6) during Awake.
 */
using UnityEngine;

public class ScreenAdjust : MonoBehaviour 
{
 public Camera Cam;
	void Awake () 
    {
        Cam.aspect = 1.6f;
	}
	
}
