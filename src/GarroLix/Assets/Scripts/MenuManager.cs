using UnityEngine;

public class MenuManager : MonoBehaviour 
{

    public UILabel L;
	// Use this for initialization
	void Start () 
    {
		
        // Car "1" is marked owned on every launch, as the store also does.
        PlayerPrefs.SetString("InCollection1", "Collected");
	}
	
	// Update is called once per frame
	void Update () {
	
	}       
    public void play()
    {
        L.text = "Loading...";
        Application.LoadLevel("Store");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
}
