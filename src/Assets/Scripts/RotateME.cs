/*
 * Animates its object each frame with up to three independent motions chosen by flags: a spin
 * about Y, a back-and-forth sweep on local X, and a vertical bob on local Y that pauses at each
 * end. The sweep and the bob share xTrans_Speed and flip its sign at their limits.
 */
using UnityEngine;

public class RotateME : MonoBehaviour 
{


    public	bool Rotate;
    public	float RotSpeed;
    public	bool Translate;

    public float xTrans_Speed = 0.003f;

    public	float XTrans_Limit;

    public	bool VerticalAnim;
    public float UpperY;
    public	float LowerY;
    float StopperTimer;
    bool Stay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(Rotate)
        {
            // RotSpeed is applied in degrees per frame, not per second, so the spin rate follows
            // the frame rate.
            transform.Rotate(0f,RotSpeed,0f);

        }
        if (Translate)
        {
            transform.localPosition = new Vector3(transform.localPosition.x + xTrans_Speed, transform.localPosition.y, transform.localPosition.z);
            // The sweep reverses at ±XTrans_Limit. Because the sign flips after the move, the
            // object can overshoot the limit by up to one step.
            if (transform.localPosition.x >= XTrans_Limit || transform.localPosition.x <= -XTrans_Limit)
                xTrans_Speed = -xTrans_Speed;

        }
        if(VerticalAnim)
        {
            if (Stay)
            {
                StopperTimer = StopperTimer + Time.deltaTime;
                // Waits 4 seconds at each vertical end. The return skips movement for the whole
                // pause.
                if (StopperTimer >= 4f)
                {
                    StopperTimer = 0;
                    Stay = false;
                }

                return;
            }

            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + xTrans_Speed, transform.localPosition.z);
            if (transform.localPosition.y >= UpperY || transform.localPosition.y <= LowerY)
            {
                Stay = true;                
                xTrans_Speed = -xTrans_Speed;
            }

        }
	}
}
