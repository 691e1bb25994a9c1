/*
 * Plays the level scene through the helper's command strings and checks what follows through shown
 * objects, UI text, player prefs, Time.timeScale, the audio volume and the recorded Android calls.
 * Each test starts from a fresh install, and tests that loop over cases call Fresh again so every
 * case starts clean. Level numbers, bought items and the loadingbar flags Hei and Shang are set
 * before Load, except where a test changes one mid-scene to see a button react to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    static RCCCarControllerV2 Controls { get { return Get<RCCCarControllerV2>(); } }

    [Fact]
    public void LevelStartShowsTheChosenLevelPaintsTheTruckAndWaitsForTheControls()
    {
        Set("levels", 2);
        Set("truckcolor", 3);
        Load("level", "wait 0.1");
        Assert.True(Shown("level2") && Shown("selectcarcontrol"));
        Assert.False(Shown("level1"));
        Assert.Equal(1, Pref("level2 is active"));
        // Time stays stopped until a control is chosen. Accelero resumes it, stores steeringoff 1
        // and turns steeringWheelControl on; steering stores 0 and turns it off.
        Assert.Equal(0, Time.timeScale);
        // The test expects truckcolor 3 to paint every truckBody material blue.
        Assert.All(Obj("truckBody").GetComponent<Renderer>().materials, m => Assert.Equal(Color.blue, m.color));
        Run("call LevelManager.accelero");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Pref("steeringoff"));
        Assert.True(Controls.steeringWheelControl && Shown("gamecontrolls"));
        Assert.False(Shown("selectcarcontrol"));
        Run("call LevelManager.steering");
        Assert.Equal(0, Pref("steeringoff"));
        Assert.False(Controls.steeringWheelControl);
    }

    [Fact]
    public void LevelTableSetsObjectsFlagsTimeLimitsAndCheckpoints()
    {
        // Both tables are indexed by level, so index 0 is never read.
        int[] limits = { 0, 150, 150, 150, 150, 130, 130, 130, 120 };
        string[] points = { null, "2/2", "3/3", "4/4", "5/5", "6/6", "4/4", "4/4", "4/4" };
        for (int level = 1; level <= 8; level++)
        {
            foreach (string bought in new[] { null, "Yes", "DanTime", "TIME", "Shang" })
            {
                // The base constructor ran once for the whole method, so each of the 8 × 5 = 40
                // cases resets here.
                Fresh();
                Set("levels", level);
                if (bought == "Shang")
                    loadingbar.Shang = "1";
                else if (bought != null)
                    Set(bought, 1);
                Load("level", "wait 0.1");
                // Yes, DanTime or TIME lifts the limit, except that TIME does not lift it on
                // levels 6 and 7; Shang sets 135 instead. For example, level 6 with TIME expects
                // limits[6] = 130, and level 6 with DanTime expects 10000000.
                bool unlimited = bought != null && bought != "Shang" && (bought != "TIME" || level < 6 || level > 7);
                float limit = unlimited ? 10000000 : bought == "Shang" ? 135 : limits[level];
                // The range allows the clock to be up to one second below the limit after the
                // short wait.
                Assert.InRange(LevelManager.timeLeft, limit - 1, limit);
                // Exactly one of level1 to level8 may be shown: the chosen level.
                Assert.All(Enumerable.Range(1, 8), n => Assert.Equal(n == level, Shown("level" + n)));
                Assert.Equal(1, Pref("level" + level + " is active"));
                Assert.Equal(points[level], Text("txt"));
            }
        }
    }

    [Fact]
    public void ClockCountsDownToTheTimeUpImageAndTheFailedDialog()
    {
        loadingbar.Hei = "2";
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering", "wait 1");
        // One second after choosing steering, level 1's 150 seconds show as 149.
        Assert.Equal("149", Text("text"));
        Assert.Equal("2/2", Text("txt"));
        Assert.False(Shown("TimerADBlack"));
        // The waits add up to 151 seconds, past level 1's limit, with the fuel alert closed on the
        // way.
        Run("wait 9.5", "call truckFuell.closeAlert", "wait 140.5");
        Assert.True(Shown("timeupimg") && Shown("TimerADBlack"));
        // At time up the clock is hidden, but the failed dialog only opens 3 seconds later.
        Assert.False(Shown("timer") || Shown("faileddialogs"));
        Run("wait 3");
        Assert.True(Shown("faileddialogs"));
        Assert.False(Shown("timeupimg") || Shown("gamecontrolls"));
        Assert.Equal(new[] { "Shipinjie" }, Calls);
        Run("wait 1.1", "call LevelManager.rewardsuccess", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // The test expects AddTime to add 60 seconds, so the 29 shown after the reward becomes
        // about 89.
        Assert.Equal("29", Text("text"));
        Run("call LevelManager.AddTime");
        Assert.InRange(LevelManager.timeLeft, 88.9f, 89.1f);
        Assert.False(Shown("faileddialogs"));
        Assert.True(Shown("timer") && Shown("rcccanvas") && Shown("gamecontrolls"));
    }

    [Fact]
    public void TimeUpLeavesAnOpenDialogAloneAndRewardedTimeCannotFail()
    {
        foreach (string dialog in new[] { "missioncomplete.wingame", "LevelManager.gamefailed" })
        {
            Fresh();
            Set("levels", 1);
            Load("level", "wait 0.1", "call LevelManager.steering", "call " + dialog);
            // With the win or fail dialog already open, the clock is run out here to check that
            // time up does not cover that dialog.
            LevelManager.timeLeft = 0.5f;
            Run("wait 0.6");
            Assert.False(Shown("timeupimg") || Shown("watchvideo"));
            Assert.True(Shown("timer") && Shown(dialog.StartsWith("mission") ? "completedialogs" : "faileddialogs"));
        }
        // The last loop case left the level loaded; once the reward is taken, gamefailed no longer
        // opens the failed dialog.
        Run("call LevelManager.rewardsuccess", "call LevelManager.gamefailed");
        Assert.False(Shown("faileddialogs"));
        Run("call LevelManager.JumpLevel", "wait 0.1");
        // JumpLevel moves the levels pref from 1 to 2, and the reloaded scene shows level2.
        Assert.Equal(2, Pref("levels"));
        Assert.True(Shown("level2"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Set("soundOnOff", 1);
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering", "key Escape", "wait 0.1");
        Assert.True(Shown("pausedialogs"));
        Assert.False(Shown("rcccanvas"));
        // With soundOnOff 1, pausing mutes and resuming restores volume 1.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Pause" }, Calls);
        Run("key Escape", "wait 0.02");
        Assert.False(Shown("pausedialogs"));
        Assert.True(Shown("rcccanvas"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ResumeRestoresSoundAndSteeringByTheirKeys()
    {
        Set("soundOnOff", 0);
        Set("levels", 1);
        Load("level", "wait 0.1", "call missioncomplete.pause");
        // Pausing before any control is chosen opens no pause dialog.
        Assert.False(Shown("pausedialogs"));
        Run("call LevelManager.accelero", "call missioncomplete.pause", "wait 0.02");
        Assert.False(Controls.steeringWheelControl);
        // resumegame restores steeringWheelControl from the last choice (accelero turns it on) and
        // the volume from soundOnOff, which is 0 here.
        Run("call missioncomplete.resumegame");
        Assert.True(Controls.steeringWheelControl);
        Assert.Equal(0, AudioListener.volume);
        Set("soundOnOff", 1);
        Run("call LevelManager.steering", "call missioncomplete.pause", "wait 0.02", "call missioncomplete.resumegame");
        Assert.False(Controls.steeringWheelControl);
        Assert.Equal(1, AudioListener.volume);
        // After gameover, Escape no longer opens the pause dialog.
        Run("call missioncomplete.gameover", "key Escape", "wait 0.02");
        Assert.False(Shown("pausedialogs"));
    }

    [Fact]
    public void FailAndWinDialogsRestartAndNextLevel()
    {
        loadingbar.Hei = "0";
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering");
        Assert.False(Shown("Gift_Over_obj"));
        // The first dialog wins: after gameover, wingame opens nothing, and the reverse order
        // below gives the completed dialog only.
        Run("call missioncomplete.gameover", "call missioncomplete.wingame", "wait 1.1");
        Assert.True(Shown("faileddialogs"));
        Assert.False(Shown("completedialogs"));
        Assert.Equal(0, Time.timeScale);
        Run("call missioncomplete.restart", "wait 0.1", "call LevelManager.steering", "call missioncomplete.wingame", "call missioncomplete.gameover");
        Assert.True(Shown("completedialogs"));
        Assert.False(Shown("faileddialogs"));
        // Each dialog records one Shipinjie call.
        Assert.Equal(new[] { "Shipinjie", "Shipinjie" }, Calls);
        // While level1 is completed is unset, the callback and nextlevel leave the level scene
        // loaded; once it is set, the callback alone goes to levelselection.
        Obj("missioncomplete").SendMessage("NextLevel_CallBack", "0");
        Run("call missioncomplete.nextlevel", "wait 0.02");
        Assert.Equal("level", Scene);
        Set("level1 is completed", 1);
        Obj("missioncomplete").SendMessage("NextLevel_CallBack", "0");
        Run("wait 0.02");
        Assert.Equal("levelselection", Scene);
    }

    [Fact]
    public void MissionGiftCallbacksAndMainMenu()
    {
        loadingbar.Hei = "2";
        loadingbar.Shang = "1";
        Set("levels", 1);
        Load("level", "wait 0.1");
        Assert.False(Shown("Gift_Over_obj"));
        Obj("missioncomplete").SendMessage("Gift_Pause_CallBack", "1");
        Assert.False(Shown("Gift_Pause_obj"));
        // Gift_Over_CallBack with "0" unlocks level 4.
        Assert.Equal(0, Pref("level4 unlock"));
        Obj("missioncomplete").SendMessage("Gift_Over_CallBack", "0");
        Assert.Equal(1, Pref("level4 unlock"));
        Set("level3 is completed", 1);
        // With level3 completed, nextlevel goes to levelselection even though levels is still 1.
        Run("call missioncomplete.nextlevel", "wait 0.02");
        Assert.Equal("levelselection", Scene);
        Load("level", "wait 0.1", "call missioncomplete.Mainmenu", "wait 0.02");
        Assert.Equal("Mainmenu", Scene);
    }

    [Fact]
    public void UnloadingAtTheLastPointWinsTheLevel()
    {
        Drive(1);
        Obj("lastpoint").SetActive(true); // as level 1's own point scripts, which are not among these, would
        Run("enter trashthrow Player");
        Assert.True(Shown("pickupbtn") && Shown("missioncontrolls"));
        // Times count from pickup: by 2.9 s the mission UI and main objects are hidden, by 3.1 s
        // the animation camera runs, and the completed dialog appears between 11.9 and 12.1 s.
        Run("enter trashthrow levelend", "call pickupgarbage.pickup", "wait 2.9");
        Assert.False(Shown("missioncontrolls") || Shown("collidercube") || Shown("animationcamera") || Shown("pickupbtn"));
        Run("wait 0.2");
        Assert.True(Shown("animationcamera") && Get<trashthrow>().GetComponent<Animator>().enabled);
        Assert.False(Shown("maincamera"));
        Run("wait 8.8");
        Assert.False(Shown("completedialogs"));
        Run("wait 0.2");
        Assert.True(Shown("completedialogs"));
        Assert.Equal(new[] { "Shipinjie" }, Calls);
        Run("wait 1");
        // One second after the dialog opens, the last point is hidden.
        Assert.False(Shown("lastpoint"));
    }

    [Fact]
    public void LevelSixPointsAreCollectedInTurnAndCompleteTheLevel()
    {
        Set("levels", 6);
        Load("level", "wait 0.1", "call LevelManager.accelero", "wait 10.1", "call truckFuell.closeAlert", "enter colliderscriptl6p2 Player");
        // Entering point 2 first shows no pickup button, so points only count in order.
        Assert.False(Shown("pickupbtn"));
        for (int point = 1; point <= 3; point++)
        {
            Run("enter colliderscriptl6p" + point + " Player");
            Assert.True(Shown("pickupbtn"));
            // Each point plays its Take 0010 animation 3.1 s after pickup and stores its
            // garbagecollelv6p pref; accelero's steeringWheelControl is off until 14.1 s, and only
            // the third point completes level 6.
            Run("call pickupgarbage.pickup", "wait 3.1");
            Assert.False(Shown("pickupbtn"));
            Assert.True(Obj("Animation-l6p" + point).GetComponent<Animation>().IsPlaying("Take 0010"));
            Assert.Equal(1, Pref("garbagecollelv6p" + point));
            Assert.False(Controls.steeringWheelControl);
            Run("wait 11");
            Assert.True(Controls.steeringWheelControl);
            Assert.Equal(point == 3 ? 1 : 0, Pref("level6 is completed"));
            Run("wait 1");
            Assert.False(Shown("level6p" + point));
            // A second later the point is hidden and the next one shown, with lastpoint after the
            // third.
            Assert.True(Shown(point < 3 ? "level6p" + (point + 1) : "lastpoint"));
        }
        // Completing level 6 also unlocks level 7 and sets the lastpoint pref.
        Assert.Equal(1, Pref("level7 unlock"));
        Assert.Equal(1, Pref("lastpoint"));
    }

    [Fact]
    public void TimerPanelOpensVipjiaUntilBoughtAndTheTimerPanelByHei()
    {
        loadingbar.Shang = "1";
        Set("levels", 1);
        Load("level", "wait 0.1", "click GameTimerPanelView.jiahao");
        // With Shang set and DanTime not bought, jiahao opens Vipjia and leaves RedPoint hidden.
        Assert.False(Shown("RedPoint"));
        Assert.True(Shown("Vipjia"));
        Set("DanTime", 1);
        Run("wait 0.02", "click GameTimerPanelView.jiahao1", "call GameTimerPanelView.TimerClick");
        Assert.False(Shown("Vipjia") || Shown("Black"));
        Assert.True(Shown("White"));
        // Hei is changed mid-scene, and the next TimerClick and Chaping2 show Black.
        loadingbar.Hei = "2";
        Run("call GameTimerPanelView.TimerClick", "call GameTimerPanelView.Chaping2");
        Assert.True(Shown("Black"));
        Assert.Equal(new[] { "UnLockTime" }, Calls);
    }

    [Fact]
    public void TimeButtonsBuyPauseAndResume()
    {
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering", "click shijian.ship1", "click shijian.SJgm", "click shijian.dianji");
        // ship1 records Shipin and SJgm records DanTime; dianji then stops time and shows xxxx
        // until Shijianss resumes it.
        Assert.Equal(new[] { "Shipin", "DanTime" }, Calls);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("xxxx"));
        Run("click shijian.Shijianss");
        Assert.Equal(1, Time.timeScale);
        Run("click shijian.dianji", "click shijian.Shijianss1");
        Assert.Equal(1, Time.timeScale);
        Set("Yes", 1);
        Run("click shijian.dianji");
        // Once Yes is bought, dianji leaves time running.
        Assert.Equal(1, Time.timeScale);
        Run("call missioncomplete.pause", "wait 0.02", "click shijian.Shijianss", "click shijian.Shijianss1");
        // While the pause dialog holds time at 0, neither Shijianss button resumes it.
        Assert.Equal(0, Time.timeScale);
        Set("isHeiBao", 1);
        Run("click shijian.dianji");
        // With isHeiBao set, dianji's last recorded call is UnLockTime.
        Assert.Equal("UnLockTime", Calls.Last());
    }
}
