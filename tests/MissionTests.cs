/*
 * Plays missions in the Jungle scene through commands that call handlers, move the car, wait
 * seconds or send physics messages. The tests check mission select, help and countdown, input
 * options, the timer, parking and collision endings, lives and revives, cameras, moving obstacles,
 * pickups, passengers, enemies and the wrap after the last mission. Most tests begin with Started
 * so the countdown has ended, and then read panels, labels, prefs and transforms.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void MissionSelectLocksMissionsPastTheNextOneToWin()
    {
        // With mission 1 won, mission 2 is open and mission 3 is locked. PlayThisMission on the
        // locked card spawns no car.
        PlayerPrefs.SetInt("MissionWon", 1);
        var gm = Mission(1, "MissionHandler NextMission");
        Assert.Equal("2", Text("Mission"));
        Assert.False(Shown("Locked"));
        Play("MissionHandler NextMission", "MissionHandler PlayThisMission");
        Assert.Equal("3", Text("Mission"));
        Assert.True(Shown("Locked"));
        Assert.Null(gm.GetActiveCar());
        // Playing mission 2 spawns the car, stores mission 2 and shows it in the Level label.
        Play("MissionHandler PrevMission", "MissionHandler PlayThisMission");
        Assert.NotNull(gm.GetActiveCar());
        Assert.Equal(2, Pref("Mission"));
        Assert.Equal("Level : 2", Text("Level"));
    }

    [Fact]
    public void StartingShowsHelpThenSpawnsTheSelectedCarAndCountsDown()
    {
        PlayerPrefs.SetString("SelectedCar", "2");
        // The help panel holds the start. Three seconds after closing it the selected car "2" is
        // out but the game is still paused. The fourth second ends the countdown, whose four
        // sounds are printed in order.
        var gm = Mission(1, "GameManager StartGame");
        Assert.True(gm.HelpPanel.gameObject.activeSelf);
        Play("GameManager CloseHElpPanel", "wait 3");
        Assert.False(gm.HelpPanel.gameObject.activeSelf);
        Assert.Equal("2", gm.GetActiveCar().name);
        Assert.True(GameManager.Paused);
        Play("wait 1");
        Assert.Contains("sound Three\nsound Two\nsound One\nsound Go\n", Output);
        Assert.False(GameManager.Paused);
    }

    [Fact]
    public void InputOptionsSetSteeringGearIntensityAndChallenge()
    {
        // Tilt turns on accelerometer steering and moves HudElements[9] to x = −490.
        var gm = Started(1, "InputOptions InputOption_Tilt", "InputOptions StartGameNow");
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(-490, gm.HudElements[9].transform.localPosition.x);
        var options = Find<InputOptions>();
        // The toggle is set off before ChangeGearOption, and automatic gear comes out on. The
        // slider value 0.5 is stored as Intensity.
        options.UseG.value = false;
        options.SL.value = .5f;
        Play("InputOptions ChangeGearOption", "InputOptions ChangeIntensity", "GameManager PauseGame", "InputOptions OpenInputControls");
        Assert.True(RCC_Settings.Instance.useAutomaticGear);
        Assert.Equal(.5f, PlayerPrefs.GetFloat("Intensity"));
        Assert.True(options.Controls.activeSelf);
        // Choosing the wheel clears accelerometer steering, and Cancel resumes the paused game.
        // With automatic gear on, NoGear shows and HudElements[8] hides.
        Play("InputOptions InputOption_steer", "InputOptions Cancel");
        Assert.False(GameManager.Paused);
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.True(options.NoGear.activeSelf);
        Assert.False(gm.HudElements[8].activeSelf);
        Play("InputOptions Challenges_Solo");
        Assert.All(gm.EnemyCarsToDisplay, enemy => Assert.False(enemy.activeSelf));
        Play("InputOptions O");
        Assert.Equal(0, Pref("Challenge"));
    }

    [Fact]
    public void TheTimerRunsMissionMinutesAtMostFourThenOffersMoreTime()
    {
        // Mission 7 would give seven minutes, but the timer stops at four.
        Mission(7);
        Assert.Equal("00:04:00", Text("Time"));
        // Mission 2 gives 120 s, which start once the 4 s countdown ends. At 123 s after the help
        // closes time remains, and at 124 s it runs out and the lose panel freezes the game.
        var gm = Mission(2, "GameManager CloseHElpPanel", "wait 123");
        Assert.False(gm.LoseGame.gameObject.activeSelf);
        Play("wait 1");
        Assert.True(gm.LoseGame.gameObject.activeSelf);
        Assert.Equal("More Time", gm.ReviveLabel.text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ParkingWhollyInsideTheSpotWinsAndOnlyThen()
    {
        // The line colour follows the car even while paused: blue with the car at z = 20 and
        // yellow at z = 16. Parking at z = 16 after resuming does not win, and neither did the
        // paused park at z = 20.
        var gm = Started(1, "GameManager PauseGame", "move 0 0 20", Park);
        var line = GameObject.Find("Line1").GetComponent<Renderer>();
        Assert.Equal("Blue", line.material.name);
        Play("move 0 0 16", Park);
        Assert.Equal("Yellow", line.material.name);
        Play("GameManager ResumeGame", Park);
        Assert.False(gm.Wingame.gameObject.activeSelf);
        // Only an unpaused park at z = 20 wins, paying 100 cash and recording mission 1 as won.
        Play("move 0 0 20", Park);
        Assert.True(gm.Wingame.gameObject.activeSelf);
        Assert.Equal(100, Pref("TotalCash"));
        Assert.Equal(1, Pref("MissionWon"));
    }

    [Fact]
    public void WinsUnlockAchievementsAndAskForARatingOnTheThirdWin()
    {
        // With RatePop preset to 2, the two wins below show the rate-us window exactly once.
        PlayerPrefs.SetInt("RatePop", 2);
        Started(2, "move 0 0 20", Park);
        Assert.Equal(2, Pref("MissionWon"));
        Assert.Equal(1, Pref("Ach1"));
        // Winning mission 1 after mission 2 leaves MissionWon at 2.
        Started(1, "move 0 0 20", Park);
        Assert.Equal(2, Pref("MissionWon"));
        Assert.Equal(1, Printed("rate us window"));
    }

    [Fact]
    public void TheWinPanelShowsScoreAndTimeAndKeepsTheBestTime()
    {
        // The run lasts about ten seconds after the countdown, and the score shown is the
        // remaining timer × 10 with no decimals.
        Started(1, "wait 10", "move 0 0 20", Park);
        var timer = Find<GameTimer>();
        Assert.InRange(timer.CurrentTime, 10.4f, 10.6f);
        Assert.Equal((timer.timer * 10).ToString("F0"), timer.ScoreWin.text);
        Assert.Equal("00:00:10", timer.TimerWin.text);
        Assert.Equal(timer.TimerWin.text, timer.TimerBestWin.text);
        // The replay waits 24 s, and less its 4 s countdown that is a 20 s run. The best time
        // keeps the lower 10 s.
        Play("MissionHandler PlayThisMission_Win", "wait 24", "move 0 0 20", Park);
        Assert.Equal("00:00:20", timer.TimerWin.text);
        Assert.Equal("00:00:10", timer.TimerBestWin.text);
    }

    [Fact]
    public void TenHitsAPassengerOrARunawayEndTheGame()
    {
        // The Road contact is not counted: nine wall hits leave the game running and the tenth
        // loses it.
        var gm = Started(1, "CollisionHandler OnCollisionEnter Road");
        for (int i = 0; i < 9; i++)
        {
            Play("CollisionHandler OnCollisionEnter Wall");
        }
        Assert.False(gm.LoseGame.gameObject.activeSelf);
        Play("CollisionHandler OnCollisionEnter Wall");
        Assert.True(gm.LoseGame.gameObject.activeSelf);
        Assert.Equal("Revive", gm.ReviveLabel.text);
        // A passenger hit or an enemy reaching the runaway collider loses at once, and both
        // endings offer Revive.
        foreach (var ending in new[] { "CollisionHandler OnCollisionEnter Passenger1", "RanAwayCollider OnCollisionEnter Enemy1" })
        {
            gm = Started(1, ending);
            Assert.True(gm.LoseGame.gameObject.activeSelf);
            Assert.Equal("Revive", gm.ReviveLabel.text);
        }
    }

    [Fact]
    public void ThreeHitsBlastTheCarAndAReviveGivesFourSecondsOfInvincibility()
    {
        // The Road contact costs nothing. The two hits grey the lives from the end, giving white,
        // grey, grey.
        var gm = Started(1, "CarObstacleCollider OnCollisionEnter Road", Hit, Hit);
        Assert.Equal(new[] { Color.white, Color.gray, Color.gray }, gm.Lives.Select(life => life.color));
        // The third hit greys the last life and shows the blast. The lose panel follows about 3 s
        // later: it is not there at 2.9 s but is at 3.1 s.
        Play(Hit, "wait 2.9");
        Assert.All(gm.Lives, life => Assert.Equal(Color.gray, life.color));
        Assert.True(gm.BlastParticles.activeSelf);
        Assert.False(gm.LoseGame.gameObject.activeSelf);
        Play("wait 0.2");
        Assert.True(gm.LoseGame.gameObject.activeSelf);
        Assert.Equal("Revive", gm.ReviveLabel.text);
        // A revive restores all three lives. A hit 0.1 s later costs nothing, but one after a
        // further 4 s greys the last life.
        Play("GameManager Revive", "wait 0.1", Hit);
        Assert.False(GameManager.Paused);
        Assert.All(gm.Lives, life => Assert.Equal(Color.white, life.color));
        Play("wait 4", Hit);
        Assert.Equal(Color.gray, gm.Lives[2].color);
    }

    [Fact]
    public void ReviveAfterATimeOutGivesHalfAMinuteAMission()
    {
        // Mission 1 times out after a minute, and the revive refills the timer with 30 s × mission
        // number = 30. It also unpauses and restores the time scale.
        var gm = Started(1, "wait 60", "GameManager Revive");
        Assert.Equal(30, Find<GameTimer>().timer);
        Assert.False(GameManager.Paused);
        Assert.Equal(1, Time.timeScale);
        Assert.False(gm.LoseGame.gameObject.activeSelf);
    }

    [Fact]
    public void PauseResumeRestartNextMissionAndMainMenu()
    {
        var gm = Started(1, "GameManager PauseGame");
        Assert.True(gm.pause.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play("GameManager ResumeGame");
        Assert.False(gm.pause.gameObject.activeSelf);
        Assert.False(GameManager.Paused);
        // Restart and NextMission each reload Jungle, and with the first load that makes three
        // scene lines. NextMission also steps the mission from 1 to 2.
        Play("GameManager Restart", "GameManager NextMission");
        Assert.Equal(3, Printed("scene Jungle"));
        Assert.Equal(2, Pref("Mission"));
        // From mission 15, NextMission leaves the stored mission at 15.
        PlayerPrefs.SetInt("Mission", 15);
        Play("GameManager NextMission");
        Assert.Equal(15, Pref("Mission"));
        Play("GameManager MainMenu");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void ALostGamePlaysTheLoseClipOnlyWithSoundOn()
    {
        Started(1, "wait 60");
        Assert.Equal(1, Printed("sound GameLose"));
        // With Sound set to 0 the second loss adds no lose clip, so the count stays 1.
        PlayerPrefs.SetInt("Sound", 0);
        Started(1, "wait 60");
        Assert.Equal(1, Printed("sound GameLose"));
    }

    [Fact]
    public void CamerasCycleWithTheDashboardOnTheLastAndTheMirrorsToggle()
    {
        // Two switches reach camera 2, the dashboard shows, and the new camera follows the active
        // car. A third switch wraps to camera 0 and hides the dashboard.
        var gm = Started(1, "GameManager SwitchCameras", "GameManager SwitchCameras");
        Assert.Equal(2, Pref("CarCamera"));
        Assert.True(gm.CarCameras[2].activeSelf);
        Assert.False(gm.CarCameras[1].activeSelf);
        Assert.True(gm.DashBoard.activeSelf);
        Assert.Same(gm.GetActiveCar().transform, gm.CarCameras[2].GetComponent<RCC_Camera>().playerCar);
        Play("GameManager SwitchCameras", "RearCamerasClick OnClick");
        Assert.Equal(0, Pref("CarCamera"));
        Assert.False(gm.DashBoard.activeSelf);
        Assert.All(gm.BackMirrors, mirror => Assert.False(mirror.GetComponent<UITexture>().enabled));
    }

    [Fact]
    public void TheIntroCameraCirclesThirtyAboveTheSpot()
    {
        // The camera sits at (0, 30, 20), which is 30 units above the spot at z = 20. Its yaw
        // grows by the same amount in each 0.1 s.
        Mission(1, "wait 0.1");
        var intro = Find<IntroCamera>();
        Assert.Equal(1.6f, intro.GetComponent<Camera>().aspect);
        Assert.Equal(new Vector3(0, 30, 20), intro.transform.position);
        var angle = intro.transform.localEulerAngles.y;
        Play("wait 0.1");
        var step = intro.transform.localEulerAngles.y - angle;
        Assert.True(step > 0);
        Play("wait 0.1");
        Assert.Equal(step, intro.transform.localEulerAngles.y - angle - step, 3);
    }

    [Fact]
    public void TheArrowRidesAboveTheCarAndTurnsToTheSpot()
    {
        // The arrow's parent rides 2 units above the car at (10, 0, 20), where the spot lies along
        // −x. From the origin the spot lies along +z, so the yaw turns by (0 − 270 + 360) % 360 =
        // 90 degrees.
        Started(1, "move 10 0 20", "wait 1");
        var arrow = Find<DirectionArrow>().transform;
        Assert.Equal(new Vector3(10, 2, 20), arrow.parent.position);
        var towardMinusX = arrow.localEulerAngles.y;
        Play("move 0 0 0", "wait 1");
        Assert.InRange((arrow.localEulerAngles.y - towardMinusX + 360) % 360, 85, 95);
    }

    [Fact]
    public void TheNeedleTurnsWithTheCarSpeed()
    {
        // A reversing speed of −10 puts the needle at 280 degrees.
        var gm = Started(1);
        gm.GetActiveCar().GetComponent<RCC_CarControllerV3>().speed = -10;
        Play("wait 0.02");
        Assert.Equal(280, gm.Needle.localEulerAngles.z);
    }

    [Fact]
    public void APickUpGivesCashOnceAndOnlyToTheCar()
    {
        // A trigger from an object named "1" pays nothing. The first trigger from "Car" pays 100,
        // and the second pays nothing more.
        Started(1, "ScoreImplementation OnTriggerEnter 1");
        Assert.Equal(0, Pref("TotalCash"));
        Play("ScoreImplementation OnTriggerEnter Car", "ScoreImplementation OnTriggerEnter Car");
        Assert.Equal("100", Text("Cash"));
    }

    [Fact]
    public void APassengerIsPickedUpThenDroppedOff()
    {
        // Mission 3 uses the entries at index 2. The first park pauses the game, starts the
        // passenger walking, hides the pick-up point and shows the drop-off point, and the second
        // park hides the drop-off point.
        Started(3, "ParkingStretagy CarParked");
        var strategy = Find<Pathfinding.ParkingStretagy>();
        Assert.True(GameManager.Paused);
        Assert.Equal("Walk", strategy.Passengers[2].GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.False(strategy.PickingPoints[2].activeSelf);
        Assert.True(strategy.DroppingPoints[2].activeSelf);
        Play("ParkingStretagy CarParked");
        Assert.False(strategy.DroppingPoints[2].activeSelf);
    }

    [Fact]
    public void KillingEveryEnemyWinsAndHidingRemovesThem()
    {
        // Killing the two assigned enemies pays 100 cash but does not win. Once HideEnemies has
        // run, KillEnemies hides every enemy and wins.
        var gm = Started(1, "GameManager AssignEnemies Enemy1,Enemy2", "GameManager KillEnemies");
        Assert.Equal(100, Pref("TotalCash"));
        Assert.False(gm.Wingame.gameObject.activeSelf);
        Play("GameManager HideEnemies", "GameManager KillEnemies");
        Assert.All(gm.EnemyCarsToDisplay, enemy => Assert.False(enemy.activeSelf));
        Assert.True(gm.Wingame.gameObject.activeSelf);
    }

    [Fact]
    public void TheBarrierGoesDownRestsComesUpRestsAndGoesDownAgain()
    {
        // After 5 s the barrier is at 300 degrees, and at 11.5 s it is at 0. At 14.5 s it is again
        // between 300 and 359.9 degrees.
        Mission(1, "wait 5");
        var barrier = Find<HorizontalBarrier>().transform;
        Assert.Equal(300, barrier.localEulerAngles.x);
        Play("wait 6.5");
        Assert.Equal(0, barrier.localEulerAngles.x);
        Play("wait 3");
        Assert.InRange(barrier.localEulerAngles.x, 300, 359.9f);
    }

    [Fact]
    public void ObstaclesRotateSlideBackAtTheirLimitAndBob()
    {
        // By 1.1 s the windmill's yaw is 55 degrees and it slides toward smaller x. The lift sits
        // between 0.1 and 0.11, then drops below 0.1 over the next 4 s.
        Mission(1, "wait 1");
        var windmill = GameObject.Find("Windmill").transform;
        var lift = GameObject.Find("Lift").transform;
        var x = windmill.localPosition.x;
        Play("wait 0.1");
        Assert.Equal(55, windmill.localEulerAngles.y);
        Assert.True(windmill.localPosition.x < x);
        Assert.InRange(lift.localPosition.y, .1f, .11f);
        Play("wait 4");
        Assert.True(lift.localPosition.y < .1f);
    }

    [Fact]
    public void WinningTheNextToLastMissionMakesTheLastNextAndTheLastWrapsToTheFirst()
    {
        // Winning mission 19 makes 20 the next mission, and winning 20 wraps back to mission 1.
        // The 4 s wait lets the replay's countdown end.
        Started(19, "move 0 0 20", Park, "MissionHandler PlayThisMission_Win");
        Assert.Equal(20, Pref("Mission"));
        Play("wait 4", "move 0 0 20", Park, "MissionHandler PlayThisMission_Win");
        Assert.Equal(1, Pref("Mission"));
    }
}
