/*
 * Runs one truck level. On start it reads the chosen level number and time-mode flags from
 * PlayerPrefs, shows that level's object, sets the countdown and applies the saved truck color. It
 * then pauses the game until the player picks a control scheme through steering or accelero, which
 * resume time. Update counts down the shared static timeLeft, shows the remaining checkpoint count
 * on txt, and once time runs out shows the time-up image and calls showwatchvideo three seconds
 * later. rewardsuccess and AddTime extend the countdown, and the check flag decides whether
 * gamefailed hands over to missionComplete.gameover.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Lazily looks up the scene's LevelManager the first time it is requested; Start also assigns
    /// it, so after Start has run the lookup is skipped.
    /// </summary>
    public static LevelManager Instance
    {
        get
        {
            if(instance == null)
            {
                instance = FindObjectOfType<LevelManager>();
            }
            return instance;
        }
    }

    public moveright rightarrow;
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;

    //LEVEL1 POINTS
    public GameObject level1p1;

    //LEVEL2 POINTS
    public GameObject level2p1;
    public GameObject level2p2;

    //LEVEL3 POINTS
    public GameObject level3p1;
    public GameObject level3p2;
    public GameObject level3p3;

    //LEVEL4 POINTS
    public GameObject level4p1;
    public GameObject level4p2;
    public GameObject level4p3;
    public GameObject level4p4;

    //LEVEL5 POINTS
    public GameObject level5p1;
    public GameObject level5p2;
    public GameObject level5p3;
    public GameObject level5p4;
    public GameObject level5p5;

    //LEVEL6 POINTS
    public GameObject level6p1;
    public GameObject level6p2;
    public GameObject level6p3;

    //LEVEL7 POINTS
    public GameObject level7p1;
    public GameObject level7p2;
    public GameObject level7p3;

    //LEVEL8 POINTS
    public GameObject level8p1;
    public GameObject level8p2;
    public GameObject level8p3;

    public GameObject selectcarcontrol;
    public Text txt;
    /// <summary>
    /// Start indexes entries 0 through 22, so the array needs at least 23 elements.
    /// </summary>
    public GameObject[] levelspoints;
    public missioncomplete missionComplete;
    public Text text;
    /// <summary>
    /// Static, so the countdown is shared by every LevelManager and keeps its value across scene
    /// loads; AddTime and rewardsuccess change it from outside Update.
    /// </summary>
    public static float timeLeft;
    public RCCCarControllerV2 controls;
    public GameObject lastpoint;
    public GameObject gamecontrolls;
    public GameObject watchvideo;
    public GameObject timer;
    public GameObject timeupimg;
    /// <summary>
    /// While true, gamefailed does not call missionComplete.gameover; rewardsuccess sets it and the
    /// time-out path in Update clears it.
    /// </summary>
    public bool check;
    /// <summary>
    /// Set to 1 through 8 by Start from the levels preference; it stays 0 when that preference
    /// matches none of them, and Update's time-out handling then never fires.
    /// </summary>
    int levelcount;
    /// <summary>
    /// Indexed by the truckcolor preference in truckslection.
    /// </summary>
    public Material[] materials;
    public GameObject truckBody;

    static LevelManager instance;
    /// <summary>
    /// Keeps the timer overlay in Update from being activated more than once per scene.
    /// </summary>
    bool isShow;


    // Use this for initialization
    void Start()
    {
        instance = this;
        PlayerPrefs.SetInt("lastpoint", 0);
        truckslection();
        check = false;
        // Update sets timestoped to 1 the first time timeLeft drops below zero; clearing it here
        // lets that branch fire once in this run.
        PlayerPrefs.SetInt("timestoped", 0);
        // A missing soundOnOff key reads as 0, so the level starts muted until the main menu
        // stores a value.
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        // The control chooser is shown first; steering or accelero later hides it and turns the
        // driving controls on.
        selectcarcontrol.SetActive(true);
        // Loop value i maps to array index i - 2, so indices 0, 1, 3, 6, 10, 15, 18 and 21 are
        // switched on and the other 15 of the 23 are switched off; for example i = 5 enables
        // levelspoints[3] and i = 4 disables levelspoints[2].
        for (int i = 2; i < 25; i++)
        {
            if (i == 2 || i == 3 || i == 5 || i == 8 || i == 12 || i == 17 || i == 20 || i == 23)
            {
                levelspoints[i - 2].SetActive(true);
            }
            else
            {
                levelspoints[i - 2].SetActive(false);
            }
        }

        // freemodepoints must be a component on this same GameObject; a freemodescriptoff value of
        // 1 disables it, and any other value enables it.
        if (PlayerPrefs.GetInt("freemodescriptoff") == 1)
        {
            GetComponent<freemodepoints>().enabled = false;
        }
        else
        {
            GetComponent<freemodepoints>().enabled = true;
        }
        

        PlayerPrefs.SetInt("load", 0);
        // Restores normal speed in case an earlier scene left time paused.
        Time.timeScale = 1;

        // Each branch below shows exactly one of the eight level objects, records levelcount and
        // sets that level's active flag. When Yes, DanTime or TIME equals 1, the timer starts at
        // 10000000 seconds and the method returns at once. Otherwise the level gets a fixed limit:
        // 150 for levels 1 to 4, 130 for levels 5 to 7 and 120 for level 8.
        if (PlayerPrefs.GetInt("levels") == 1)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                // Only the level 1 unlimited branch rewrites the text label here.
                text.text = "无限时间:";
                timeLeft = 10000000;
                level1.SetActive(true);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 1;
                // Only the level 1 branches write levelselection.num in this method.
                levelselection.num=1;
                PlayerPrefs.SetInt("level1 is active", 1);
                // Returning here skips the pause scheduled at the end of Start and the Shang
                // override, so in this mode the game keeps running before a control scheme is
                // chosen.
                return;
            }
            else
            {
                timeLeft = 150;
                level1.SetActive(true);
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 1;
                levelselection.num= 1;
                PlayerPrefs.SetInt("level1 is active", 1);
            }
            
        }
        else if (PlayerPrefs.GetInt("levels") == 2)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(true);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 2;
                PlayerPrefs.SetInt("level2 is active", 1);
                return;
            }
            else
            {
                timeLeft = 150;
                level2.SetActive(true);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 2;
                PlayerPrefs.SetInt("level2 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 3)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(true);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 3;
                PlayerPrefs.SetInt("level3 is active", 1);
                return;
            }
            else
            {
                timeLeft = 150;
                level2.SetActive(false);
                level3.SetActive(true);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 3;
                PlayerPrefs.SetInt("level3 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 4)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(true);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 4;
                // Entering level 4 also clears both level 3 flags.
                PlayerPrefs.SetInt("level3 is active", 0);
                PlayerPrefs.SetInt("level3 point3 is active", 0);
                PlayerPrefs.SetInt("level4 is active", 1);
                return;
            }
            else
            {
                timeLeft = 150;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(true);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 4;
                PlayerPrefs.SetInt("level3 is active", 0);
                PlayerPrefs.SetInt("level3 point3 is active", 0);
                PlayerPrefs.SetInt("level4 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 5)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(true);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 5;
                PlayerPrefs.SetInt("level5 is active", 1);
                return;
            }
            else
            {
                timeLeft = 130;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(true);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 5;
                PlayerPrefs.SetInt("level5 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 6)
        {
            
            // Levels 6 and 7 ignore the TIME flag; only Yes or DanTime gives them unlimited time.
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(true);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 6;
                PlayerPrefs.SetInt("level6 is active", 1);
                return;
            }
            else
            {
                
                timeLeft = 130;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(true);
                level7.SetActive(false);
                level8.SetActive(false);
                levelcount = 6;
                PlayerPrefs.SetInt("level6 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 7)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(true);
                level8.SetActive(false);
                levelcount = 7;
                PlayerPrefs.SetInt("level7 is active", 1);
                return;
            }
            else
            {
                timeLeft = 130;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(true);
                level8.SetActive(false);
                levelcount = 7;
                PlayerPrefs.SetInt("level7 is active", 1);
            }
        }
        else if (PlayerPrefs.GetInt("levels") == 8)
        {
            
            if (PlayerPrefs.GetInt("Yes") == 1 || PlayerPrefs.GetInt("DanTime") == 1 || PlayerPrefs.GetInt("TIME") == 1)
            {
                timeLeft = 10000000;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(true);
                levelcount = 8;
                PlayerPrefs.SetInt("level8 is active", 1);
                return;
            }
            else
            {
                timeLeft = 120;
                level2.SetActive(false);
                level3.SetActive(false);
                level4.SetActive(false);
                level5.SetActive(false);
                level1.SetActive(false);
                level6.SetActive(false);
                level7.SetActive(false);
                level8.SetActive(true);
                levelcount = 8;
                PlayerPrefs.SetInt("level8 is active", 1);
            }
        }

        // Invoke counts scaled time, which is 1 at this point, so hideads runs about 0.01 s later
        // and freezes the game until steering or accelero sets timeScale back to 1.
        Invoke("hideads", 0.01f);

        // For timed runs only, a Shang value of "1" replaces the per-level limit with 135 seconds.
        if (loadingbar.Shang == "1")
        {
            timeLeft = 135;
            
        }


    }

    /// <summary>
    /// Called through Invoke from Start; setting timeScale to 0 holds the level until a control
    /// scheme is picked.
    /// </summary>
    void hideads()
    {
        UnityEngine.Debug.Log("111");
        Time.timeScale = 0;
    }

    /// <summary>
    /// Stores steeringoff as 0 and turns off both the steering wheel and accelerometer steering,
    /// then resumes time and swaps the chooser for the driving controls. rewardsuccess reads
    /// steeringoff to restore this choice.
    /// </summary>
    public void steering()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("steeringoff",0);
        controls.steeringWheelControl = false;
        controls.useAccelerometerForSteer = false;
        selectcarcontrol.SetActive(false);
       gamecontrolls.SetActive(true);
    }

    /// <summary>
    /// Stores steeringoff as 1 and turns the steering wheel control on, with accelerometer steering
    /// off.
    /// </summary>
    public void accelero()
    {
        Time.timeScale = 1;
        controls.steeringWheelControl = true;
        controls.useAccelerometerForSteer = false;
        selectcarcontrol.SetActive(false);
        PlayerPrefs.SetInt("steeringoff",1);
        gamecontrolls.SetActive(true);
    }
    
    public void truckslection()
        {
        // Renderer.materials hands back this renderer's own material instances, so copying into
        // them recolors only this truck. The renderer needs at least two materials, and truckcolor
        // must be a valid index into materials; 0 is used when the key is absent.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);

    }

    public void extratime()
    {
    }

    /// <summary>
    /// Sets the countdown to 30 seconds, replacing whatever remained rather than adding to it. It
    /// also resumes time, closes the failure dialog and restores the HUD. Setting check to true
    /// makes gamefailed skip gameover, and clearing timestoped lets Update's time-out fire again if
    /// these 30 seconds also run out.
    /// </summary>
    public void rewardsuccess()
    {
        timeLeft = 30;
        Time.timeScale = 1;
        missionComplete.faileddialogs.SetActive(false);
        missionComplete.rcccanvas.SetActive(true);
        watchvideo.SetActive(false);
        timer.SetActive(true);
        check = true;
        gamecontrolls.SetActive(true);
        PlayerPrefs.SetInt("timestoped", 0);
        // Restores the steering mode chosen earlier: 0 was stored by steering, 1 by accelero.
        if (PlayerPrefs.GetInt("steeringoff") == 0)
        {
            controls.steeringWheelControl = false;
            print("steeringcontrols onnnnnnnn");
        }
        else
        {
            controls.steeringWheelControl = true;
            print("steeringcontrols offffff");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once per scene, guarded by isShow, when under 10 seconds remain, Hei is "2" and
        // Shang is not "1". The Find calls run only after the cheaper tests pass, and a missing
        // Dialogues object or TimerADBlack child would throw here.
        if(timeLeft < 10 && loadingbar.Hei == "2" && isShow == false && loadingbar.Shang != "1"
            &&GameObject.Find("Dialogues").transform.Find("TimerADBlack").gameObject.activeInHierarchy==false)
        {
            GameObject.Find("Dialogues").transform.Find("TimerADBlack").gameObject.SetActive(true);
            isShow = true;
        }


        // Each block below shows how many checkpoints remain, counting the final point as 1. Level
        // 1 is keyed on levelcount, while the other levels read the levels preference every frame.
        // In an else-if chain the first active point wins, so for level 3 with level3p2 active the
        // label reads 3/4.
        if(levelcount == 1)
        {
            if(level1p1.activeInHierarchy == true)
            {
                txt.text = "2/2";
            }
            else
            {
                txt.text = "1/2";
            }
        }

        if(PlayerPrefs.GetInt("levels") == 2)
        {
            if(level2p1.activeInHierarchy == true)
            {
                txt.text = "3/3";
            }
            else if(level2p2.activeInHierarchy == true)
            {
                txt.text = "2/3";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/3";
            }
        }
         if(PlayerPrefs.GetInt("levels") == 3)
         {
            if(level3p1.activeInHierarchy == true)
            {
                txt.text = "4/4";
            }
            else if(level3p2.activeInHierarchy == true)
            {
                txt.text = "3/4";
            }
            else if(level3p3.activeInHierarchy == true)
            {
                txt.text = "2/4";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/4";
            }
         }

         if(PlayerPrefs.GetInt("levels") == 4)
         {
            if(level4p1.activeInHierarchy == true)
            {
                txt.text = "5/5";
            }
            else if(level4p2.activeInHierarchy == true)
            {
                txt.text = "4/5";
            }
            else if(level4p3.activeInHierarchy == true)
            {
                txt.text = "3/5";
            }
            else if(level4p4.activeInHierarchy == true)
            {
                txt.text = "2/5";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/5";
            }
         }

         // Levels 5 to 8 test their points with separate ifs, so when several are active the last
         // matching check sets the label; for example, with level5p2 and level5p4 both active it
         // ends as 3/6. lastpoint is consulted only when the level's final numbered point is
         // inactive.
         if(PlayerPrefs.GetInt("levels") == 5)
         {
            
            if(level5p1.activeInHierarchy == true)
            {
                txt.text = "6/6";
                print("level5p1111");
            }
            if(level5p2.activeInHierarchy == true)
            {
                txt.text = "5/6";
            }
            if(level5p3.activeInHierarchy == true)
            {
                txt.text = "4/6";
            }
            if(level5p4.activeInHierarchy == true)
            {
                txt.text = "3/6";
            }
            if(level5p5.activeInHierarchy == true)
            {
                txt.text = "2/6";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/6";
                print("ayaaaaaaaaaaaaaaa");
            }
         }

         if(PlayerPrefs.GetInt("levels") == 6)
         {
            if(level6p1.activeInHierarchy == true)
            {
                txt.text = "4/4";
            }
            if(level6p2.activeInHierarchy == true)
            {
                txt.text = "3/4";
            }
            if(level6p3.activeInHierarchy == true)
            {
                txt.text = "2/4";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/4";
            }
         }

         if(PlayerPrefs.GetInt("levels") == 7)
         {
            if(level7p1.activeInHierarchy == true)
            {
                txt.text = "4/4";
            }
            if(level7p2.activeInHierarchy == true)
            {
                txt.text = "3/4";
            }
            if(level7p3.activeInHierarchy == true)
            {
                txt.text = "2/4";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/4";
            }
         }

         if(PlayerPrefs.GetInt("levels") == 8)
         {
            if(level8p1.activeInHierarchy == true)
            {
                txt.text = "4/4";
            }
            if(level8p2.activeInHierarchy == true)
            {
                txt.text = "3/4";
            }
            if(level8p3.activeInHierarchy == true)
            {
                txt.text = "2/4";
            }
            else if(lastpoint.activeInHierarchy == true)
            {
                txt.text = "1/4";
            }
         }
        
        
            // Time.deltaTime is 0 while timeScale is 0, so the countdown stops during pauses. The
            // label shows the rounded value, so 9.6 seconds reads 10.
            timeLeft -= Time.deltaTime;
            text.text = "" + Mathf.Round(timeLeft);

            // The eight branches are identical. The first frame timeLeft goes below zero sets
            // timestoped to 1, so this runs only once. If neither the completion nor the failure
            // dialog is open, it then shows the time-up image, hides the timer, clears check and
            // calls showwatchvideo three seconds later.
            if (levelcount == 1)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            // The 3 second delay is in scaled time, so it stretches if the game is
                            // paused in the meantime.
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 2)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 3)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 4)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 5)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 6)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 7)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
            else if (levelcount == 8)
            {
                if (PlayerPrefs.GetInt("timestoped") == 0)
                {


                    if (timeLeft < 0)
                    {
                        PlayerPrefs.SetInt("timestoped", 1);
                        if (!missionComplete.completedialogs.activeInHierarchy && !missionComplete.faileddialogs.activeInHierarchy)
                        {
                            timeupimg.SetActive(true);
                            timer.SetActive(false);
                            Invoke("showwatchvideo", 3);
                            check = false;
                        }
                    }
                }
            }
      
    }

    




    /// <summary>
    /// Hides the watch-video panel and ends the run through missionComplete.gameover, unless check
    /// is true, which is the state rewardsuccess leaves behind.
    /// </summary>
    public void gamefailed()
    {
        print("失败");
        watchvideo.SetActive(false);
        if (check == false)
        {
            missionComplete.gameover();
        }
    }

    /// <summary>
    /// Runs three seconds after a time-out. gameover is called first; unless the completion dialog
    /// is showing afterwards, the driving controls and time-up image are hidden and steering wheel
    /// control is turned off.
    /// </summary>
    public void showwatchvideo()
    {
        missionComplete.gameover();
        if (!missionComplete.completedialogs.activeInHierarchy)
        {
            gamecontrolls.SetActive(false);
            timeupimg.SetActive(false);
            controls.steeringWheelControl = false;
        }
    }

    /// <summary>
    /// Adds 60 seconds to the shared countdown. It does not clear timestoped, so if time has
    /// already run out, the time-out branch stays spent.
    /// </summary>
    public void AddTime()
    {
        timeLeft += 60;
    }
    
    /// <summary>
    /// Advances the stored level number and loads build index 6. The new scene's Start reads levels
    /// to pick the level, and a value above 8 activates none.
    /// </summary>
    public void JumpLevel()
    {
        PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
        SceneManager.LoadScene(6);
    }
}
