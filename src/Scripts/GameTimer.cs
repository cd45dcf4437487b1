/*
 * Runs the level clock. Start gives one minute per mission, capped at four, and GotIt ticks a
 * countdown that releases cars and HUD through GameManager; FixedUpdate then drains the time while
 * GameManager.Paused is false and calls Endgame("Time Out") at zero. GameWin turns the time left
 * into a score and keeps the fastest elapsed time in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour
{
    public GameManager GM;
    public float timer;
    public UILabel ScoreLabel;
    public UILabel CountDownLabel;
    private int Counts = 3;
    private float startTime;
    public float CurrentTime;
    public UILabel CurrentTimeLabel;
    public Scrollbar GearSlider;
    public EnergyBar TimerEB;
    public Sounds S;
    public UILabel FinalL;
    private float Scores;
    private int CPNumber;
    public int TotalCPs;
    public UILabel ScoreWin, ScoreBestWin, TimerWin, TimerBestWin;
    public GameObject WatchAdBtn;
    // Use this for initialization
    public void Start()
    {
        int Mission = PlayerPrefs.GetInt("Mission");
        if (Mission > 4)
        {
            Mission = 4;
        }
        // E.g. Mission 2 gives 120 seconds, shown as 00:02:00; an unset Mission reads 0, so the
        // time-out fires on the first unpaused step.
        timer = Mission * 60;
        // Automatically calculate the minutes
        float minutes = Mathf.Floor(timer / 60);

        // Automatically calculate the seconds
        float seconds = (timer % 60);
        CurrentTimeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", 0, minutes, seconds);
        GearSlider.value = 0f;
    }
    public void Inctimer()
    {
        int Mission = PlayerPrefs.GetInt("Mission");
        if (Mission > 4)
        {
            Mission = 4;
        }
        // Sets rather than adds, to half the starting amount, e.g. Mission 3 gives 90 seconds.
        timer = Mission*30;
        TimerEB.SetValueCurrent((int)timer);
    }
    public void StartGame()
    {
    }
    public void GotIt()
    {
        // Ticks once a second after half a second, in scaled time, so it needs a nonzero
        // Time.timeScale.
        InvokeRepeating("CountDown", .5f, 1f);
    }
    private void CountDown ()
    {
        CountDownLabel.text = "" + Counts;
        S.Play_Go(Counts);
        // Sounds play for 3, 2, 1 and 0; on the 0 tick the label is cleared in the same call,
        // elapsed time starts, play is released, the repeat stops and Counts returns to 3 for a
        // later run.
        Counts--;
        if (Counts < 0)
        {
            Counts = 3;
            startTime = Time.time;
            GM.ActivateCars(true);
            GM.EnableDisable(true);
            S.gameObject.SetActive(false);
            CountDownLabel.text = "";
            CancelInvoke("CountDown");
        }
    }
	// Update is called once per frame
	void Update ()
    {
       
	}
    void FixedUpdate()
    {
        if (GameManager.Paused)
        {
            return;
        }

        // Inside FixedUpdate deltaTime is the fixed step; CurrentTime measures time since the
        // countdown ended.
        timer -= Time.deltaTime;
        CurrentTime = Time.time - startTime;

        // Automatically calculate the minutes
        float minutes = Mathf.Floor(timer / 60);

        // Automatically calculate the seconds
        float seconds = (timer % 60);
        CurrentTimeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", 0, minutes, seconds);

        // Endgame sets Paused, so later steps return early and this fires once per time-out.
        if (timer <= 0)
        {
            WatchAdBtn.SetActive(true);
            GM.Endgame("Time Out");
        }
    }
    public void INCTimer ()
    {
    }
    public void GameWin(int scores)
    {

        // Ten points per remaining second, e.g. 45.3 seconds left shows 453.
        Scores = (timer * 10);
        ScoreWin.text = Scores.ToString("F0");

        

        // Automatically calculate the hours
        float hours = Mathf.Floor(CurrentTime / 3600);

        float minutes = Mathf.Floor(CurrentTime / 60);

        // Automatically calculate the seconds
        float seconds = (CurrentTime % 60);

        TimerWin.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
        float BestTimer = PlayerPrefs.GetFloat("BestTime", 0);
       
        // A stored 0 means no best yet, so the first win always records; after that only a shorter
        // time replaces it.
        if (CurrentTime < BestTimer || BestTimer == 0)
        {
            PlayerPrefs.SetFloat("BestTime", CurrentTime);
            BestTimer = CurrentTime;

        }
        // Automatically calculate the hours
        hours = Mathf.Floor(BestTimer / 3600);

       minutes = Mathf.Floor(BestTimer / 60);

       // Automatically calculate the seconds
       seconds = (BestTimer % 60);

        TimerBestWin.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }
    public int TotalCP()
    {
        return TotalCPs;
    }
}
