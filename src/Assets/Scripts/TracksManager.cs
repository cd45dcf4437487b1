/*
 * Controls the track and mission menus. It opens one of two mission panels and slides mission
 * pages in and out with iTween. It then stores the chosen mission number in the "Mission"
 * preference and loads the matching scene behind a Loading overlay. Track 2 must first be bought
 * for 1000 cash, which is recorded by setting "Levels" to 2. t1 and t2 hold the visible page on
 * each panel; a shown page sits at local x 0 and hidden ones at ±850. The Level methods send
 * missions 1 to 20 to one city scene.
 */
using UnityEngine;

public class TracksManager : MonoBehaviour {

    public GameObject Loading;
    public GameObject MissionsPanel1;
    public GameObject MissionsPanel2;
    public GameObject MainPanel;
    /// <summary>
    /// Index of the page shown in MissionsPanel1. It stays between 0 and T1Missions.Length - 1 only
    /// because NT1 and PT1 are hidden at the ends.
    /// </summary>
    int t1;
    public GameObject[] T1Missions;
    public GameObject NT1;
    public GameObject PT1;

    public GameObject LockLevel2;
    public Notification Notif;
    int t2;
    public GameObject[] T2Missions;
    public GameObject NT2;
    public GameObject PT2;
    // Use this for initialization
	void Start () 
    {        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    /// <summary>
    /// Resets the panel to its first page. Page 0 is centred and every other page waits at x 850 on
    /// the right, so forward steps slide in from the right.
    /// </summary>
    public void Track1()
    {
        t1 = 0;
        T1Missions[t1].transform.localPosition = new Vector3(0, 0, 0);
        for (int i = 1; i < T1Missions.Length; i++)
        {
            T1Missions[i].transform.localPosition = new Vector3(850, 0, 0);
        }
        NT1.SetActive(true);
        PT1.SetActive(false);
        MissionsPanel1.SetActive(true);
        MainPanel.SetActive(false);

        
    }
    public void NextTrack1()
    {
        // After a forward step there is always a page behind, so the previous button is shown.
        PT1.SetActive(true);
        // The current page leaves to x -850 while the next one arrives at the centre, both over
        // 0.3 seconds with ease-out.
        iTween.MoveTo(T1Missions[t1].gameObject, iTween.Hash("x", -850, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        t1++;
        iTween.MoveTo(T1Missions[t1].gameObject, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        // Hides the forward button on the last page so t1 cannot pass the end; with 5 pages that
        // happens at t1 == 4.
        if (t1 == T1Missions.Length - 1)
            NT1.SetActive(false);

    }
    public void PrevTrack1()
    {
        NT1.SetActive(true);
        // Reverse slide: the current page returns to its resting spot at 850 on the right, and the
        // previous page comes back from -850 to the centre.
        iTween.MoveTo(T1Missions[t1].gameObject, iTween.Hash("x", 850, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        t1--;

        // Hides the previous button on the first page so t1 cannot drop below 0.
        if (t1 == 0)
            PT1.SetActive(false);


        iTween.MoveTo(T1Missions[t1].gameObject, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));

    }

    /// <summary>
    /// Each MissionNTrack1 method stores its mission number and then loads Jungle, whose scripts
    /// read Mission at start.
    /// </summary>
    public void Mission1Track1()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 1);
        Application.LoadLevel("Jungle");
    }
    public void Mission2Track1()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 2);
        Application.LoadLevel("Jungle");
    }
    public void Mission3Track1()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 3);
        Application.LoadLevel("Jungle");
    }
    public void Mission4Track1()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 4);
        Application.LoadLevel("Jungle");
    }
    public void Mission5Track1()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 5);
        Application.LoadLevel("Jungle");
    }



    /// <summary>
    /// While Levels is below 2, this acts as the unlock purchase. A balance of at least 1000 buys
    /// the track and returns without opening the panel, so a second press is needed to open it.
    /// </summary>
    public void Track2()
    {
        if (PlayerPrefs.GetInt("Levels", 1) < 2 && PlayerPrefs.GetInt("TotalCash", 0) >= 1000)
        {            
            int Cash = PlayerPrefs.GetInt("TotalCash", 0);
            Cash = Cash - 1000;
            PlayerPrefs.SetInt("TotalCash", Cash);
            LockLevel2.SetActive(false);
            PlayerPrefs.SetInt("Levels", 2);
            Notif.gameObject.SetActive(true);
            Notif.MyText("Unlocked");
            return;
        }
        // Still locked and short of cash: only a notice is shown.
        if (PlayerPrefs.GetInt("Levels", 1) < 2 && PlayerPrefs.GetInt("TotalCash", 0) < 1000)
        {
            Notif.gameObject.SetActive(true);
            Notif.MyText("Less Cash");

            return;
        }
        // Reached only once Levels is 2 or more; from here it mirrors Track1 for the second panel.
        t2 = 0;
        T2Missions[t2].transform.localPosition = new Vector3(0, 0, 0);
        for (int i = 1; i < T2Missions.Length; i++)
        {
            T2Missions[i].transform.localPosition = new Vector3(850, 0, 0);
        }
        NT2.SetActive(true);
        PT2.SetActive(false);
        MissionsPanel2.SetActive(true);
        MainPanel.SetActive(false);


    }
    public void NextTrack2()
    {
        PT2.SetActive(true);
        // Same slide as NextTrack1, applied to the second panel's pages and t2.
        iTween.MoveTo(T2Missions[t2].gameObject, iTween.Hash("x", -850, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        t2++;
        iTween.MoveTo(T2Missions[t2].gameObject, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        if (t2 == T2Missions.Length - 1)
            NT2.SetActive(false);

    }
    public void PrevTrack2()
    {
        NT2.SetActive(true);
        // Same reverse slide as PrevTrack1, applied to the second panel.
        iTween.MoveTo(T2Missions[t2].gameObject, iTween.Hash("x", 850, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));
        t2--;

        if (t2 == 0)
            PT2.SetActive(false);


        iTween.MoveTo(T2Missions[t2].gameObject, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 0.3f));

    }

    /// <summary>
    /// Track 2 missions store their number the same way but load the Snow scene.
    /// </summary>
    public void Mission1Track2()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 1);
        Application.LoadLevel("Snow");
    }
    public void Mission2Track2()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 2);
        Application.LoadLevel("Snow");
    }
    public void Mission3Track2()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 3);
        Application.LoadLevel("Snow");
    }
    public void Mission4Track2()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 4);
        Application.LoadLevel("Snow");
    }
    public void Mission5Track2()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mission", 5);
        Application.LoadLevel("Snow");
    }
    public void BackToStore()
    {
        Loading.SetActive(true);
        Application.LoadLevel("Store");
    }
    /// <summary>
    /// Hides both mission panels, whichever one is open.
    /// </summary>
    public void BackToMainPanel()
    {
        MainPanel.SetActive(true);
        MissionsPanel1.SetActive(false);
        MissionsPanel2.SetActive(false);
    }

    /// <summary>
    /// Each LevelN method stores N as the Mission preference and goes through StartScene.
    /// </summary>
    public void Level1()
    {
        PlayerPrefs.SetInt("Mission", 1);
        StartScene();
    }
    public void Level2()
    {
        PlayerPrefs.SetInt("Mission", 2);
        StartScene();
    }
    public void Level3()
    {
        PlayerPrefs.SetInt("Mission", 3);
        StartScene();
    }
    public void Level4()
    {
        PlayerPrefs.SetInt("Mission", 4);
        StartScene();
    }
    public void Level5()
    {
        PlayerPrefs.SetInt("Mission", 5);
        StartScene();
    }
    public void Level6()
    {
        PlayerPrefs.SetInt("Mission", 6);
        StartScene();
    }
    public void Level7()
    {
        PlayerPrefs.SetInt("Mission", 7);
        StartScene();
    }
    public void Level8()
    {
        PlayerPrefs.SetInt("Mission", 8);
        StartScene();
    }
    public void Level9()
    {
        PlayerPrefs.SetInt("Mission", 9);
        StartScene();
    }
    public void Level10()
    {
        PlayerPrefs.SetInt("Mission", 10);
        StartScene();
    }
    public void Level11()
    {
        PlayerPrefs.SetInt("Mission", 11);
        StartScene();
    }
    public void Level12()
    {
        PlayerPrefs.SetInt("Mission", 12);
        StartScene();
    }
    public void Level13()
    {
        PlayerPrefs.SetInt("Mission", 13);
        StartScene();
    }
    public void Level14()
    {
        PlayerPrefs.SetInt("Mission", 14);
        StartScene();
    }
    public void Level15()
    {
        PlayerPrefs.SetInt("Mission", 15);
        StartScene();
    }
    public void Level16()
    {
        PlayerPrefs.SetInt("Mission", 16);
        StartScene();
    }
    public void Level17()
    {
        PlayerPrefs.SetInt("Mission", 17);
        StartScene();
    }
    public void Level18()
    {
        PlayerPrefs.SetInt("Mission", 18);
        StartScene();
    }
    public void Level19()
    {
        PlayerPrefs.SetInt("Mission", 19);
        StartScene();
    }
    public void Level20()
    {
        PlayerPrefs.SetInt("Mission", 20);
        StartScene();
    }
    /// <summary>
    /// Shows the Loading overlay, then loads the city scene shared by all twenty Level methods.
    /// </summary>
    void StartScene()
    {
        Loading.SetActive(true);
        Application.LoadLevel("City Test scaled");
    }
}
