/*
 * Handles the control setup screen and applies the chosen scheme. Choices go to PlayerPrefs (INPUT
 * 1 steer, 2 tilt, 3 buttons; Gear 1 manual with brake button, 0 automatic; Intensity from the
 * slider), and StartGameNow later reads them to set the RCC_Settings steering flags and show the
 * matching HUD pieces. Start restores the gear option only once InputSet marks a scheme as chosen,
 * otherwise it opens Controls. Cancel returns to the paused game or to the HUD, depending on
 * whether OpenInputControls opened the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputOptions : MonoBehaviour
{
    public UISlider SL;
    public UIToggle UseG;
    /// <summary>
    /// Set only by OpenInputControls and cleared by Cancel, which uses it to resume play instead of
    /// just showing the HUD.
    /// </summary>
    private bool fromPause;
    public GameObject HUD;
    public GameObject[] Navigators;
    public GameObject SteeringWheel;
    public GameObject Gear, NoGear;
    public GameObject RaceBtn, BrakeBtn;
    public GameObject Controls;
    public GameObject Challenges;
    public GameObject[] Offs; // 0: Steer, 1: Tilt, 2: Buttons
    public GameManager GM;
    public GameTimer GT;
    // Use this for initialization
	void Start ()
	{
        SL.value = PlayerPrefs.GetFloat("Intensity", 1f);
        if (PlayerPrefs.GetInt("InputSet", 0) == 1)
        {
            HUD.SetActive(true);
            Controls.SetActive(false);
            // Gear 1, also the default when nothing is saved, means manual shifting, so automatic
            // gear is off and the brake button shown.
            if (PlayerPrefs.GetInt("Gear", 1) == 1)
            {
                UseG.value = true;
                RCC_Settings.Instance.useAutomaticGear = false;
                
                BrakeBtn.SetActive(true);
            }
            else
            {
                UseG.value = false;
                RCC_Settings.Instance.useAutomaticGear = true;
                BrakeBtn.SetActive(false);
 
            }
            
        }
        else
        {
            Controls.SetActive(true);
        }
        // Both steering flags are cleared here; StartGameNow sets the one matching INPUT when play
        // begins.
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    public void ChangeIntensity()
    {
        PlayerPrefs.SetFloat("Intensity", SL.value);
    }
    public void ChangeGearOption()
    {
        if (UseG.value)
        {
            PlayerPrefs.SetInt("Gear", 1);
            RCC_Settings.Instance.useAutomaticGear = false;
            BrakeBtn.SetActive(true);
        }
        else
        {
            RCC_Settings.Instance.useAutomaticGear = true;
            BrakeBtn.SetActive(false);
            PlayerPrefs.SetInt("Gear", 0);
        }


    }
    /// <summary>
    /// Stores Challenge 0 and moves from the challenge picker to the controls screen;
    /// Challenges_Solo does the same with Challenge 1 and hidden enemies.
    /// </summary>
    public void O()
    {
        PlayerPrefs.SetInt("Challenge", 0);
        Challenges.SetActive(false);
        Controls.SetActive(true);
    }
    public void OpenInputControls ()
    {
        fromPause = true;
        GM.EnableDisable(false);
        Controls.SetActive(true);
    }
    public void Challenges_Solo()
    {
 
        PlayerPrefs.SetInt("Challenge", 1);
        // Enemies are only deactivated and stay in GameManager's list, so KillEnemies still
        // compares against the full count.
        GM.HideEnemies();
        
   
        Challenges.SetActive(false);
        Controls.SetActive(true);
    }
   
    public void InputOption_steer()
    {
        PlayerPrefs.SetInt("INPUT", 1);
        PlayerPrefs.SetInt("InputSet", 1);
       
        Offs[0].SetActive(true);
        Offs[1].SetActive(false);
        Offs[2].SetActive(false);
        // Each option saves INPUT and InputSet, so later launches skip the setup; HudElements[9]
        // gets x 321.3 here and for buttons, -490 for tilt, keeping y and setting z to 1.
        GM.HudElements[9].transform.localPosition = new Vector3(321.3f, GM.HudElements[9].transform.localPosition.y, 1f);
    }
    public void InputOption_buttons()
    {
        PlayerPrefs.SetInt("INPUT", 3);
        PlayerPrefs.SetInt("InputSet", 1);

        Offs[0].SetActive(false);
        Offs[1].SetActive(false);
        Offs[2].SetActive(true);
        GM.HudElements[9].transform.localPosition = new Vector3(321.3f, GM.HudElements[9].transform.localPosition.y, 1f);
    }
    public void InputOption_Tilt()
    {
        PlayerPrefs.SetInt("INPUT", 2);
        PlayerPrefs.SetInt("InputSet", 1);
        Offs[0].SetActive(false);
        Offs[1].SetActive(true);
        Offs[2].SetActive(false);
        GM.HudElements[9].transform.localPosition = new Vector3(-490f, GM.HudElements[9].transform.localPosition.y, 1f);
    }
    public void Cancel()
    {
        // From pause it resumes, closes the screen and reapplies the scheme so a changed choice
        // takes effect mid-game; otherwise it just closes the screen and shows the HUD.
        if (fromPause)
        {
            fromPause = false;
            GM.ResumeGame();
            Controls.SetActive(false);
            StartGameNow();
            return;
        }
        Controls.SetActive(false);
        HUD.SetActive(true);
    }
    public void StartGameNow()
    {
        
        // Any INPUT other than 1 or 2, including 3, falls through to buttons mode, the only mode
        // that shows the Navigators.
        if (PlayerPrefs.GetInt("INPUT", 1) == 1)
        {
            for (int i = 0; i < Navigators.Length; i++)
            {
                Navigators[i].SetActive(false);
            }
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;

            Offs[0].SetActive(true);
            Offs[1].SetActive(false);
            Offs[2].SetActive(false);
            GM.HudElements[9].transform.localPosition = new Vector3(321.3f, GM.HudElements[9].transform.localPosition.y, 1f);
        }
        else if (PlayerPrefs.GetInt("INPUT", 1) == 2)
        {
            for (int i = 0; i < Navigators.Length; i++)
            {
                Navigators[i].SetActive(false);
            }
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            Offs[0].SetActive(false);
            Offs[1].SetActive(true);
            Offs[2].SetActive(false);
            GM.HudElements[9].transform.localPosition = new Vector3(-490f, GM.HudElements[9].transform.localPosition.y, 1f);
        }
        else
        {
            for (int i = 0; i < Navigators.Length; i++)
            {
                Navigators[i].SetActive(true);
            }
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            Offs[0].SetActive(false);
            Offs[1].SetActive(false);
            Offs[2].SetActive(true); //Buttons
            GM.HudElements[9].transform.localPosition = new Vector3(321.3f, GM.HudElements[9].transform.localPosition.y, 1f);
        }
        // Gear 0 swaps in NoGear and hides the race button, matching EnableDisable, which keeps
        // HudElements 8 and 9 hidden.
        if (PlayerPrefs.GetInt("Gear", 1) == 1)
        {
            Gear.SetActive(true);
            NoGear.SetActive(false);
            RaceBtn.SetActive(true);
        }
        else
        {
            NoGear.SetActive(true);
            Gear.SetActive(false);
            RaceBtn.SetActive(false);
        }


    }
}
