using UnityEngine;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    public GameObject Adds;
    public GameObject Moregame;
    // Use this for initialization
    void Awake()
    {
    }
	void Start ()
    {
        // The more-games object shows only in the "MainMenu" scene and only when "ProVersion" is
        // exactly "OFF". Any other value, including a missing key, leaves it as it is.
        if (PlayerPrefs.GetString("ProVersion", "") == "OFF" && Application.loadedLevelName ==  "MainMenu")
        {
            Moregame.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void Moregames()
    {
    }
}
