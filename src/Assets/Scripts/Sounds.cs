/*
 * Plays game sound effects. The countdown clips and the lose clip are fired as one-shot sounds at
 * the main camera position, but only when the "Sound" preference is 1, which is its default. The
 * engine sound plays on this object's own AudioSource.
 */
using UnityEngine;

public class Sounds : MonoBehaviour 
{

    public AudioClip GameLose;
    public AudioClip Three;
    public AudioClip Two;
    public AudioClip One;
    public AudioClip Go;
    public AudioClip EngineSound;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void Play_Go(int count)
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            // A count of 3, 2 or 1 picks the matching clip; any other value, such as 0, plays Go.
            if (count == 3)
                AudioSource.PlayClipAtPoint(Three, Camera.main.transform.position);
            else if (count == 2)
                AudioSource.PlayClipAtPoint(Two, Camera.main.transform.position);
            else if (count == 1)
                AudioSource.PlayClipAtPoint(One, Camera.main.transform.position);
            else
                AudioSource.PlayClipAtPoint(Go, Camera.main.transform.position);
        }
    }
     
    public void StopAllAudios()
    {
        AudioSource S = GetComponent<AudioSource>();
        // Only clears the clip reference; Stop is not called here.
        S.clip = null;
    }

    public void Play_Engine()
    {        
        // Unlike the one-shot clips, the engine sound ignores the Sound preference.
        GetComponent<AudioSource>().clip = EngineSound;
        GetComponent<AudioSource>().Play();
    }

    public void Play_GameLose()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(GameLose, Camera.main.transform.position);
        }
    }
}
