using UnityEngine;

public class Notification : MonoBehaviour {
    public UILabel MyLabel;    
    bool Move;
	// Use this for initialization
	void Start () 
    {
   
    }
	
	// Update is called once per frame
	void Update () 
    {
       
    }

    /// <summary>
    /// Shows the text for 1 second. A second call within that second leaves the first Invoke
    /// pending, so the message hides one second after the first call.
    /// </summary>
    public void MyText(string text)
    {
        this.gameObject.SetActive(true);
        MyLabel.text = text;
        Move = true;
        Invoke("Disapear", 1.0f);

    }

    void Disapear()
    {
        this.gameObject.SetActive(false);
    }
}
