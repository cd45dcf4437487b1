/*
 * Runs the car store screen. It steps through CarsToDisplay, showing one car's parent at a time.
 * For each car it checks the "InCollection" + car name preference and shows either a locked state
 * with a price and Buy button, or an owned state with Race enabled. Purchases and ad rewards
 * change the "TotalCash" preference and refresh its label. Colour changes go to the active car's
 * ShowRoomDisplay. SelectedCar is written from a car name and parsed back as an integer, so car
 * names must be numeric.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class StoreMenu : MonoBehaviour
{
    /// <summary>
    /// Static flag polled in Update. When set, the next frame records ownership under the key held
    /// in selectedCarForPurchase.
    /// </summary>
    public static bool CarPurchaseSuccesfully= false;
    int ind = 0;
    public UIButton RaceBtn;
    public UIButton BuyBtn;
    public GameObject[] CarsToDisplay;
    GameObject ActiveCar;
    public AudioClip MainSound;
    string selectedCarForPurchase;
    public Notification Notify;
    public GameObject PriceTag;
    public UILabel Price;
    public UILabel TotalPrice;
    public GameObject Loading;
    int colourInd;
	// Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
        // Marks car 1 as owned on every store visit.
        PlayerPrefs.SetString("InCollection1", "Collected");
        ActiveCar = CarsToDisplay[0];  
        AudioSource.PlayClipAtPoint(MainSound, Camera.main.transform.position);
        TotalPrice.text = "" + PlayerPrefs.GetInt("TotalCash", 0).ToString("F0");      
        // SelectedCar holds a 1-based car name, defaulting to "1". Subtracting 1 gives the array
        // index, so car N must sit at CarsToDisplay[N-1].
        ind = int.Parse(PlayerPrefs.GetString("SelectedCar","1"));
        ind = ind - 1;
        CarsToDisplay[ind].transform.parent.gameObject.SetActive(true);
        ActiveCar = CarsToDisplay[ind].gameObject;
        setLockNText();
    }

    void Update()
    {
        if (CarPurchaseSuccesfully)
        {
            CarPurchaseSuccesfully = false;
            UnlockSpecificCar();
        }
    }
    public void Back()
    {
        Loading.SetActive(true);
        Application.LoadLevel("MainMenu");
    }
    public GameObject GetActiveCar()
    {
        return ActiveCar;
    }

    public void Buy()
    {    
        
        // Kept in a field so UnlockSpecificCar can write the same key later.
        selectedCarForPurchase = "InCollection" + ActiveCar.name;
        
        // Example: with 1200 cash and a price of 500, the balance becomes 700 and the car's key is
        // set to "True". Any non-empty value counts as owned in setLockNText.
        if (PlayerPrefs.GetInt("TotalCash", 0) >= ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice)
        {
            int Cash = PlayerPrefs.GetInt("TotalCash", 0);
            Cash = Cash - ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice;
            PlayerPrefs.SetInt("TotalCash", Cash);
            TotalPrice.text = "" + PlayerPrefs.GetInt("TotalCash", 0).ToString("F0");
            PlayerPrefs.SetString(selectedCarForPurchase, "True");
            Notify.gameObject.SetActive(true);
            Notify.MyText("Purchased");
        }
        else
        {
            Notify.MyText("Less   Cash");
        }

        setLockNText();
    }   

    public void NextLevel()
    {
        string CollectionKey = "InCollection" + ActiveCar.name;
        // Only an owned car becomes SelectedCar; otherwise the previous selection stays, and scene
        // 1 still loads.
        if (PlayerPrefs.GetString(CollectionKey, "") != "")
        {
            PlayerPrefs.SetString("SelectedCar", ActiveCar.name);
        }
        Loading.SetActive(true);
        Application.LoadLevel(1);
    }   

    void UnlockSpecificCar()
    {
        PlayerPrefs.SetString(selectedCarForPurchase, "True");
        
    }
    void setLockNText()
    {
        string CollectionKey = "InCollection" + ActiveCar.name;

        // A missing or empty key means the car is not owned.
        if (PlayerPrefs.GetString(CollectionKey, "") == "")
        {            
            RaceBtn.enabled = false;
            RaceBtn.transform.Find("Locked").gameObject.SetActive(true);
            BuyBtn.enabled = true;
            BuyBtn.transform.Find("Locked").gameObject.SetActive(false);
            PriceTag.SetActive(true);
            Price.gameObject.SetActive(true);
            Price.text = "" + ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice;

        }
        else
        {            
            RaceBtn.enabled = true;
            RaceBtn.transform.Find("Locked").gameObject.SetActive(false);
            PriceTag.SetActive(false);
            Price.gameObject.SetActive(false);
            BuyBtn.enabled = false;
            BuyBtn.transform.Find("Locked").gameObject.SetActive(true);
        }
    }
       
    public    void Next()
    {

        CarsToDisplay[ind].transform.parent.gameObject.SetActive(false);
        // Wraps forward: with 4 cars, index 3 goes to 0.
        ind = (ind + 1) % CarsToDisplay.Length;
        CarsToDisplay[ind].transform.parent.gameObject.SetActive(true);
       
       
        ActiveCar = CarsToDisplay[ind].gameObject;

        setLockNText();
    }
    public	 void Previous()
    {

        CarsToDisplay[ind].transform.parent.gameObject.SetActive(false);
        ind = ind - 1;
        // Wraps backward from the first car to the last.
        if (ind < 0)
            ind = CarsToDisplay.Length - 1;

        CarsToDisplay[ind].transform.parent.gameObject.SetActive(true);
        ActiveCar = CarsToDisplay[ind].gameObject;
        setLockNText();
    }


    public	void NextColour()
    {        
        ActiveCar.GetComponent<ShowRoomDisplay>().NextColour();
    }

    public void PrevColour()
    {       
        ActiveCar.GetComponent<ShowRoomDisplay>().PrevColour();
    }

    public void GetMorecoins()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The reward is granted in the callback; nothing happens when no rewarded video is
            // ready.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);       
        }      
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a fully watched ad pays out; skipped and failed results are just logged.
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                AdSuccess();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }

    public void AdSuccess()
    {
        // Each finished ad adds 50 to the stored cash.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash", 0) + 50);
        TotalPrice.text = "" + PlayerPrefs.GetInt("TotalCash", 0).ToString("F0");
    }
}
