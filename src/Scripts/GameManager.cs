/*
 * Drives one level's flow. CloseHElpPanel spawns the car chosen in PlayerPrefs, has MissionHandler
 * position it, and starts the InputOptions setup and the GameTimer countdown; the timer then
 * re-enables cars and HUD, and play ends in WinGame or Endgame, which set Time.timeScale to 0 and
 * show a result panel. The static Paused flag, mostly set through EnableDisable, gates Update here
 * and in the other scripts. PlayerPrefs carries TotalCash, Mission, MissionWon, CarCamera,
 * SelectedCar, INPUT and Gear across scenes, and a finished rewarded ad either extends the timer
 * or grants brief invincibility before resuming.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using AppAdvisory.VSRATE;
 

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts read it without a reference; it starts true and turns false only
    /// through EnableDisable(true), ResumeGame or MainMenu.
    /// </summary>
    public static bool Paused = true;
    public UIPanel pause, LoseGame, Wingame;
    public UILabel MainScore;
    public UIPanel HelpPanel;
    public GameObject[] HudElements;
    public Sounds S;
    public GameObject[] CarsToDisplay;
    public GameObject[] EnemyCarsToDisplay;
    private GameObject ActiveCar;
    private GameObject EnemyCar;
    public GameObject[] CarCameras;
    public GameObject ParkingBtn;
    public GameObject IntroCamera;
    public GameObject[] Gear_InputButtons;
    public GameObject[] BackMirrors;
    public GameObject DashBoard;
    public Transform Needle;
    public GameObject[] PluginItems;
    public UITexture[] Lives;
    private int EnemiesKilled;
    private bool TimeOut;
    private int Scores;
    public GameObject Lading;
    public string Gear = "N";
    public UILabel ReasonMissionFail;
    public InputOptions IOP;
    public UILabel ReviveLabel;
    public GameObject BlastParticles;
    public GameTimer GT;
    public MissionHandler MH;
	// Use this for initialization
	void Start ()
	{
        Time.timeScale = 1;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
	}
   public void ReduceLife (int numb)
    {
        Lives[numb].color = Color.gray;
    }
   public void ResetLife()
   {
       Lives[0].color = Color.white;
       Lives[1].color = Color.white;
       Lives[2].color = Color.white;
   }
    void Awake()
    {
        // Starting paused with HUD hidden keeps everything still until the help panel is closed
        // and the countdown ends.
        Paused = true;
        EnableDisable(false);
        MainScore.text = "" + PlayerPrefs.GetInt("TotalCash", 0);
    }
    public void SwitchCameras ()
    {
        int CC = PlayerPrefs.GetInt("CarCamera", 0);
        CarCameras[CC].SetActive(false);
        // The stored index wraps around, e.g. with three cameras 2 becomes 0; only the last camera
        // shows the dashboard.
        CC = (CC + 1) % (CarCameras.Length);
        PlayerPrefs.SetInt("CarCamera", CC);
        CameraSettings(CC);
        CarCameras[CC].SetActive(true);
        if (CC == CarCameras.Length - 1)
        {
            DashBoard.SetActive(true);
        }
        else
        {
            DashBoard.SetActive(false);
        }
    }

    public void CarParked()
    {
        if (Paused)
        {
            return;
        }
          ParekedSuccesfully();
    }
    public void CarUnParked()
    {
        if (Paused)
        {
            return;
        }
    }
    public void ParekedSuccesfully()
    {

        ParkingBtn.SetActive(false);
        WinGame();
    }
    public void AssignEnemies(GameObject [] E)
    {
        // Copies the references into a fresh array, whose length is the kill total KillEnemies
        // needs for a win.
        EnemyCarsToDisplay = new GameObject [E.Length];
        for (int i = 0; i < E.Length; i++)
        {
            EnemyCarsToDisplay[i] = E[i];
        }
    }
    public void KillEnemies()
    {
        EnemiesKilled++;
        ScoreUpdate();
        // Each kill adds 100 cash, and the final kill adds another 100 here and a third inside
        // WinGame, 300 in all; the equality test means extra kills never trigger a second win.
        if (EnemiesKilled == EnemyCarsToDisplay.Length)
        {
            ScoreUpdate();
            WinGame();
        }
    }
    public void HideEnemies()
    {
        for (int i = 0; i < EnemyCarsToDisplay.Length; i++)
        {
            EnemyCarsToDisplay[i].SetActive(false);
        }
    }

   public void StartGame()
	{
        int GamePlayed = PlayerPrefs.GetInt("GamePlayed", 0);
        // The help panel opens only while the stored GamePlayed count is below 2.
        if (GamePlayed < 2)
        {
            HelpPanel.gameObject.SetActive(true);
        }
    }

   public GameObject GetActiveCar()
   {
       return ActiveCar;
   }
   public void SetActiveCar()
   {
       // SelectedCar is a one-based string, so "1" picks CarsToDisplay[0]; non-numeric text makes
       // int.Parse throw. The previous car is destroyed first so a second call leaves only one.
       int SelectedCar = int.Parse(PlayerPrefs.GetString("SelectedCar", "1"));
       if (ActiveCar != null)
       {
           Destroy(ActiveCar);
       }
       ActiveCar = Instantiate(CarsToDisplay[SelectedCar - 1]) as GameObject;
       ActiveCar.name = PlayerPrefs.GetString("SelectedCar");

       PluginItems[0].SetActive(true);
       PluginItems[1].SetActive(true);

       ActiveCar.SetActive(true);
       int CC = PlayerPrefs.GetInt("CarCamera", 0);
       CameraSettings(CC);
       CarCameras[CC].SetActive(true);
   }
   private void CameraSettings(int CC)
   {
       // Points the camera's RCC_Camera at the car, then sets only the local z of the camera's
       // first grandchild: for car "1" cameras 0, 1 and 2 get 0, 7 and 7.54, for other cars 1, 8
       // and 8. Any higher index just retargets.
       CarCameras[CC].GetComponent<RCC_Camera>().playerCar = ActiveCar.transform;
       if (ActiveCar.transform.name == "1")
       {
           if (CC == 0)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 0);
           if (CC == 1)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 7);
           if (CC == 2)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 7.54f);
       }
       else
       {
           if (CC == 0)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 1);
           if (CC == 1)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 8);
           if (CC == 2)
               CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition = new Vector3(CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.x, CarCameras[CC].transform.GetChild(0).GetChild(0).transform.localPosition.y, 8);
       }
   }
    public void CloseHElpPanel()
   {
       Time.timeScale = 1;
      
       // The car must exist before MissionHandler positions it and before GT.GotIt starts the
       // countdown; timeScale is set to 1 first because that InvokeRepeating does not advance at
       // 0.
       SetActiveCar();
       MH.DoThePositioning(ActiveCar);
        
       IntroCamera.SetActive(false);
		HelpPanel.gameObject.SetActive(false);
        Wingame.gameObject.SetActive(false);
        LoseGame.gameObject.SetActive(false);
        IOP.StartGameNow();
        GT.GotIt();
   }
   public void NextMission()
   {
       Lading.SetActive(true);
       // Capped at 15: at 15 the reload replays the same mission.
       if (PlayerPrefs.GetInt("Mission") < 15)
       {
           PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
       }
       Application.LoadLevel(Application.loadedLevel);
   }
   public void Refresh()
   {
       ActiveCar.transform.Find("Car").localEulerAngles = new Vector3(0, 0, 0);
   }

    #region Advertisements
   private void HandleShowResult(ShowResult result)
   {
       switch (result)
       {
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
    public void Revive()
   {
       if (Advertisement.IsReady("rewardedVideo"))
       {
           ShowOptions options = new ShowOptions();
           options.resultCallback = HandleShowResult;
           Advertisement.Show("rewardedVideo", options);
       }
   }
   public void AdSuccess()
   {
       // TimeOut comes from Endgame's reason, so a time-out revive resets the timer, while any
       // other revive makes the car invincible until Reset runs 4 seconds later.
       if (TimeOut)
       {
           GT.Inctimer();
       }
       else
       {
           ActiveCar.GetComponent<Pathfinding.CarObstacleCollider>().Invincible = true;
           Invoke("Reset", 4f);
       }
       IntroCamera.SetActive(false); 
       ResumeGame();
       LoseGame.gameObject.SetActive(false);
   }
   /// <summary>
   /// Called by name from AdSuccess's Invoke, so renaming it stops the invincibility from ending.
   /// </summary>
   void Reset ()
   {
       ActiveCar.GetComponent<Pathfinding.CarObstacleCollider>().Invincible = false;
   }
   #endregion

    void Update()
   {
       if (ActiveCar != null && !Paused)
       {
           float Speed = 0;
           if (ActiveCar.GetComponent<RCC_CarControllerV3>().speed < 0)
           {
               Speed = -ActiveCar.GetComponent<RCC_CarControllerV3>().speed;
           }
           else
           {
               Speed = ActiveCar.GetComponent<RCC_CarControllerV3>().speed;
           }
          // Uses absolute speed times 8 degrees, e.g. speed 30 or -30 turns the needle to -240 on
          // z.
          float RPM = Speed * 8;

          if (RPM < 0)
          {
              RPM = 0;
          }

          Needle.localEulerAngles = new Vector3(0, 0, -RPM);
       }
   }
	public void ScoreUpdate()
	{
       int Cash = PlayerPrefs.GetInt("TotalCash", 0);
        Cash = Cash + 100;
        PlayerPrefs.SetInt("TotalCash", Cash);
        MainScore.text = ""+Cash;
	}
	public void PauseGame()
	{
		// Freezes time and input; ActivateCars(false) hides the dashboard and PluginItems while
		// leaving the car active.
		Time.timeScale = 0;
		Paused = true;
		EnableDisable (false);
		pause.gameObject.SetActive (true);
        ActivateCars(false);
	}
    public void TakeControls()
    {
        EnableDisable(false);
        ActivateCars(false);
    }
	public void ResumeGame()
	{
		Time.timeScale = 1;
        ActivateCars(true);
		Paused = false;
		EnableDisable (true);
		pause.gameObject.SetActive (false);
	}
	public void MainMenu()
	{
        Lading.SetActive(true);
		// Paused is static and outlives the scene load, so it is cleared here before Store loads.
		Paused = false;
		EnableDisable (true);
		LoseGame.gameObject.SetActive (false);
		pause.gameObject.SetActive (false);
		Application.LoadLevel ("Store");
	}
	public void Restart()
	{
		pause.gameObject.SetActive (false);
		LoseGame.gameObject.SetActive (false);
        Wingame.gameObject.SetActive(false);
        Lading.transform.parent.gameObject.SetActive(true);
        Lading.SetActive(true);
        // timeScale may still be 0 from a pause or result panel; Start in the reloaded scene sets
        // it back to 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

	}
    public void Endgame(string reason)
	{
        Time.timeScale = 0;
        if (Advertisement.IsReady())
        {
            ReviveLabel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            ReviveLabel.transform.parent.gameObject.SetActive(false);
        }

        // Only the exact text "Time Out", sent by GameTimer, counts as a time-out; it relabels the
        // offer and decides what AdSuccess does.
        if (reason != "Time Out")
        {
            TimeOut = false;
            ReviveLabel.text = "Revive";
        }
        else
        {
            TimeOut = true;
            ReviveLabel.text = "More Time";
        }

        ParkingBtn.SetActive(false);
		Paused = true;
        S.Play_GameLose();
		EnableDisable (false);
        IntroCamera.SetActive(true);
        Gear = "N";
		ActivateCars (false);
		LoseGame.gameObject.SetActive (true);
	}
    public void BlastTheCar()
    {
        BlastParticles.SetActive(true);
        Invoke("Crashed", 3f);
    }
    void Crashed()
    {
        Endgame("You Crashed!");
    }
	public void WinGame()
	{
        
        int RatePop = PlayerPrefs.GetInt("RatePop", 0);
        RatePop++;
        PlayerPrefs.SetInt("RatePop", RatePop);
        // RatePop counts WinGame calls; the rating window appears only on the 3rd, 6th and 12th.
        if (PlayerPrefs.GetInt("RatePop", 0) == 3 || PlayerPrefs.GetInt("RatePop", 0) == 6 || PlayerPrefs.GetInt("RatePop", 0) == 12)
        {
            RateUsManager.ShowRateUsWindows();
        }
        Time.timeScale = 0;
        // MissionWon only rises to the current Mission; reaching 2, 4, 6, 8 or 10 sets Ach1 to
        // Ach5, and replaying a won mission sets nothing.
        if (PlayerPrefs.GetInt("MissionWon", 0) < PlayerPrefs.GetInt("Mission", 1))
        {
            PlayerPrefs.SetInt("MissionWon", PlayerPrefs.GetInt("Mission", 1));
            if (PlayerPrefs.GetInt("MissionWon") == 2)
                PlayerPrefs.SetInt("Ach1", 1);
            if (PlayerPrefs.GetInt("MissionWon") == 4)
                PlayerPrefs.SetInt("Ach2", 1);
            if (PlayerPrefs.GetInt("MissionWon") == 6)
                PlayerPrefs.SetInt("Ach3", 1);
            if (PlayerPrefs.GetInt("MissionWon") == 8)
                PlayerPrefs.SetInt("Ach4", 1);
            if (PlayerPrefs.GetInt("MissionWon") == 10)
                PlayerPrefs.SetInt("Ach5", 1);
            
            
        }
        
        Gear = "N";
        ScoreUpdate();
		Paused = true;
		EnableDisable (false);
        MH.SetNextMission();
        GT.GameWin(Scores);
        IntroCamera.SetActive(true);
		ActivateCars (false);
		Wingame.gameObject.SetActive (true);
       
	}
    public void EnableDisable (bool val)
	{

		// Paused becomes the inverse of val. The steering wheel follows val only when INPUT is 1,
		// and every HUD element's UIButton follows val; the element named Park keeps its active
		// state. With Gear 0, elements 8 and 9 stay hidden, which needs at least ten HudElements.
		Paused = !val;
        if (PlayerPrefs.GetInt("INPUT", 1) == 1)
        {
            IOP.SteeringWheel.SetActive(val);
        }
        for (int i = 0; i < HudElements.Length; i++)
		{
            HudElements[i].GetComponent<UIButton>().enabled =val;
            if (HudElements[i].name != "Park")
            {
                Debug.Log("ED" + val);
                HudElements[i].SetActive(val);
            }

            if(PlayerPrefs.GetInt("Gear",1) == 0)
            {
                HudElements[8].SetActive(false);
                HudElements[9].SetActive(false);
            }
		}
	}
	public void ActivateCars (bool val)
	{

        // The dashboard shows only when val is true and the stored camera is the last one,
        // matching SwitchCameras.
        int CC = PlayerPrefs.GetInt("CarCamera", 0);
        if (CC == CarCameras.Length - 1)
        {
            if (val)
            {
                DashBoard.SetActive(true);
            }
            else
            {
                DashBoard.SetActive(false);
            }
        }
        else
        {
            DashBoard.SetActive(false);
        }

        PluginItems[0].SetActive(val);
       PluginItems[1].SetActive(val);

        // The car and the three back mirrors are switched on whatever val is, so ActiveCar must
        // already exist.
        ActiveCar.SetActive(true);
        BackMirrors[0].SetActive(true);
        BackMirrors[1].SetActive(true);
        BackMirrors[2].SetActive(true);
       

	}

    #region MoreGames
    public void Open_BikeGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvolio.superfastbikeracer3d");
    }
    public void Open_Panda()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvolio.pandarunshdfree");
    }
    #endregion
}
