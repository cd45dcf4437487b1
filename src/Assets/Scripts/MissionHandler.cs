/*
 * Drives mission choice and restart for a level scene. It keeps a 1-based mission number, read
 * from the "Mission" preference at start, and uses it to index Levels, PlayerPositions and
 * PlayerRotations, so those arrays must line up entry for entry. NextMission and PrevMission cycle
 * through missions with wraparound, show only the chosen level, and toggle Lock against the
 * "MissionWon" count. DoThePositioning places a supplied car at the mission's start pose and aims
 * Arrow at the level's parking marker, while the PlayThisMission variants save the mission and
 * hand control to GM.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour 
{

    public Vector3[] PlayerPositions;
    public Vector3[] PlayerRotations;
    public GameObject[] Levels;
    public GameObject Player;
    public GameManager GM;
    public UILabel CurrentMissLabel;
    /// <summary>
    /// 1-based mission number. Every array lookup subtracts 1, so 0 or a value above the array
    /// length would index out of range.
    /// </summary>
    int CurrentMission;
    public GameObject Lock;
    public GameObject ActiveLevel;
    public GameObject[] PlayercarPrefab;
    public UILabel CurrentLevel;
    public DirectionArrow Arrow;
	// Use this for initialization
	void Start () 
    {        
        // Defaults to mission 1 when no mission is stored yet.
        CurrentMission = PlayerPrefs.GetInt("Mission",1);
        CurrentMissLabel.text = "" + CurrentMission;
        Levels[CurrentMission - 1].SetActive(true);
        ActiveLevel = Levels[CurrentMission - 1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Any previous car instance is destroyed before P is adopted, so only one player car stays in
    /// the scene.
    /// </summary>
    public void DoThePositioning(GameObject P)
    {
        if (Player != null)
        {
            Destroy(Player);
        }

        Player = P;
        Player.transform.position = PlayerPositions[CurrentMission - 1];
        Player.transform.localEulerAngles = PlayerRotations[CurrentMission - 1];        
        ActiveLevel = Levels[CurrentMission - 1];
        Arrow.AC = Player;
        // Aims the arrow at the "yellow aerrow" child under "park 1" in the active level, so each
        // level object must contain that path.
        Arrow.Rotate(ActiveLevel.transform.Find("park 1").Find("yellow aerrow"));
    }
    public	void NextMission()
    {        
        Levels[CurrentMission - 1].SetActive(false);
        // Wraps past the last level. With 5 levels, mission 5 gives (5+1)%6 = 0, which the check
        // below turns into 1, while mission 3 simply gives 4.
        CurrentMission = (CurrentMission + 1) % (Levels.Length + 1);
        if (CurrentMission <= 0)
            CurrentMission = 1;

        CurrentMissLabel.text = "" + CurrentMission;
        Levels[CurrentMission - 1].SetActive(true);
        ActiveLevel = Levels[CurrentMission - 1];
        // A mission is locked when it is more than one past the stored win count. With MissionWon
        // at 2, missions 1 to 3 are open and 4 is locked.
        if (PlayerPrefs.GetInt("MissionWon", 0) + 1 < CurrentMission)
            Lock.SetActive(true);
        else
            Lock.SetActive(false);
    }   

    public void PrevMission()
    {        
        Levels[CurrentMission - 1].SetActive(false);
        CurrentMission = CurrentMission - 1;
        // Stepping below 1 wraps to the last level.
        if (CurrentMission <= 0)
            CurrentMission = Levels.Length;

        CurrentMissLabel.text = "" + CurrentMission;
        Levels[CurrentMission - 1].SetActive(true);
        ActiveLevel = Levels[CurrentMission - 1];
        if (PlayerPrefs.GetInt("MissionWon", 0) + 1 < CurrentMission)
            Lock.SetActive(true);
        else
            Lock.SetActive(false);
    }

    /// <summary>
    /// Advances the index the same way as NextMission but only hides the old level. Label, lock and
    /// ActiveLevel are left for a later call such as PlayThisMission_Win.
    /// </summary>
    public void SetNextMission()
    {        
        Levels[CurrentMission-1].SetActive(false);    
        CurrentMission = (CurrentMission + 1) % (Levels.Length + 1);
        if (CurrentMission <= 0)
            CurrentMission = 1;        
    }
    public void PlayThisMission_Win()
    {
        Levels[CurrentMission - 1].SetActive(true);
        ActiveLevel = Levels[CurrentMission - 1];
        PlayerPrefs.SetInt("Mission", CurrentMission);
        CurrentLevel.text = "Level : " + CurrentMission;
        GM.GT.Start();
        GM.CloseHElpPanel();
    }
    public	void PlayThisMission_Lose()
    {
        Destroy(Player);
        GM.SetActiveCar();        
        Player.gameObject.SetActive(false);
        Player.transform.name = PlayerPrefs.GetString("SelectedCar");
        Player.transform.position = PlayerPositions[CurrentMission - 1];
        Player.transform.localEulerAngles = PlayerRotations[CurrentMission - 1];        
        Levels[CurrentMission - 1].SetActive(true);        
        Levels[CurrentMission-1].transform.Find("park 1").Find("yellow aerrow").GetComponent<ParkingCollider>().ResetColors();        
        ActiveLevel = Levels[CurrentMission - 1];        
        PlayerPrefs.SetInt("Mission", CurrentMission);
        GM.GT.Start();
        GM.CloseHElpPanel();
    }  

    public	void PlayThisMission()
    {
        // Starts only an unlocked mission, using the same MissionWon + 1 rule as the lock display;
        // otherwise nothing happens.
        if (PlayerPrefs.GetInt("MissionWon", 0) + 1 >= CurrentMission)
        {
            PlayerPrefs.SetInt("Mission", CurrentMission);
            CurrentLevel.text = "Level : " + CurrentMission;
            GM.GT.Start();
            GM.CloseHElpPanel();
        }

    }   
}
