/*
 * Runs the in-level pause, fail and win dialogs and the gift panels. pause hides the car controls
 * and mutes audio, then ADscall freezes time a moment later; resumegame undoes this only if time
 * is frozen, and restores steering and sound from PlayerPrefs. gameover and wingame each refuse to
 * run while the other's dialog is up; each calls the Android activity's Shipinjie, shows its
 * dialog and freezes time one second later through GamePausedOnFailed. The gift callbacks unlock
 * all levels on status "0", and both next-level handlers go back to level selection when any
 * level's completed flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class missioncomplete : MonoBehaviour
{

    public GameObject flatbed;
    public GameObject rcccanvas;
    public GameObject menu;
    public GameObject retry;
    public GameObject resume;

    public GameObject pausedialogs;
    public GameObject faileddialogs;
    public GameObject completedialogs;
    public RCCCarControllerV2 steeringwheel;

    private bool gamefail;

    /// <summary>
    /// Filled lazily by the Instance getter; nothing assigns it in Awake, so it stays null until
    /// the first call.
    /// </summary>
    private static missioncomplete instance;
    private bool pauseads;
    private bool gamewin;

    /// <summary>
    /// Seconds gathered since the last reset; Update sets it back to 0 each time it passes 30.
    /// </summary>
    private float timer;
    public GameObject Gift_Pause_obj;
    public GameObject White;
    public GameObject Black;
    public GameObject Gift_Over_obj;
    /// <summary>
    /// FindObjectOfType runs only while the cache reads as null. After a scene reload destroys the
    /// cached object, Unity's overloaded null check returns true, so the getter searches again.
    /// </summary>
    public static missioncomplete Instance
    {
        get
        {

            if (instance == null)
            {
                instance = FindObjectOfType<missioncomplete>();
            }

            return instance;

        }

    }

    void Start()
    {
        print("" + loadingbar.Hei);
        // Gift_Over_obj is hidden when Hei is "0", or when Hei is "2" with Shang "1"; for any
        // other value it keeps the state set in the scene.
        if (loadingbar.Hei == "0")
        {
            Gift_Over_obj.SetActive(false);
        }
        else if (loadingbar.Hei == "2" && loadingbar.Shang == "1")
        {
            Gift_Over_obj.SetActive(false);
        }
        pauseads = false;
        gamewin = false;
        gamefail = false;

		Invoke("hideads", 1.0f);
    }

    void Update()
    {
        // Scaled deltaTime is 0 while timeScale is 0, so this timer stalls during pause and after
        // a win or fail. It re-hides Gift_Over_obj every 30 running seconds under the "2"/"1"
        // condition.
        timer += Time.deltaTime;
        if (timer > 30)
        {
            print("111111111111111111111111");
            if (loadingbar.Hei == "2" && loadingbar.Shang == "1")
            {
                Gift_Over_obj.SetActive(false);
            }
            timer = 0;
        }
        // Escape toggles pause only while neither end dialog is active, so it never resumes a
        // frozen fail or win screen.
        if (!faileddialogs.activeInHierarchy && !completedialogs.activeInHierarchy)
        {

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (!pausedialogs.activeInHierarchy)
                {
                    pause();
                }
                else if (pausedialogs.activeInHierarchy)
                {
                    resumegame();
                }
            }
        }
    }

    public void Gift_Pause_Close()
    {
        Gift_Pause_obj.SetActive(false);
    }

    /// <summary>
    /// Every status closes the panel; only "0" also writes the unlock flags for levels 0 to 8.
    /// </summary>
    public void Gift_Pause_CallBack(string num)
    {
        if (num == "0")
        {
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
            Gift_Pause_obj.SetActive(false);
        }
        else
        {
            Gift_Pause_obj.SetActive(false);
        }
    }
    public void Gift_Pause_Click()
    {

    }

    /// <summary>
    /// Acts only when timeScale is exactly 1, so a second call while paused does nothing. Time is
    /// not frozen here; ADscall sets it to 0 after the 0.01 s scaled delay.
    /// </summary>
    public void pause()
    {
        VIPbuy.Instance.Pause();
        if (Time.timeScale == 1)
        {
            Gift_Pause_obj.SetActive(false);
            rcccanvas.SetActive(false);
            pausedialogs.SetActive(true);
            AudioListener.volume = 0;
            pausedialogs.GetComponent<Animator>().enabled = true;
            steeringwheel.steeringWheelControl = false;
            Invoke("ADscall", 0.01f);
        }
    }
    public void NextVideoADClick()
    {

    }

    /// <summary>
    /// resumegame requires timeScale to be exactly 0, so it has an effect only after this has run.
    /// </summary>
    void ADscall()
    {
        pauseads = true;
        Debug.Log("执行");
        Time.timeScale = 0;

    }
    /// <summary>
    /// Steering follows "steeringoff" (0 keeps the wheel off, anything else turns it on) and volume
    /// follows "soundOnOff" (0 mutes, otherwise 1), rather than values saved by pause.
    /// </summary>
    public void resumegame()
    {
        pauseads = false;
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            rcccanvas.SetActive(true);
            if (PlayerPrefs.GetInt("steeringoff") == 0)
            {
                steeringwheel.steeringWheelControl = false;
            }
            else
            {
                steeringwheel.steeringWheelControl = true;
            }
            pausedialogs.SetActive(false);
            pausedialogs.GetComponent<Animator>().enabled = false;
            if (PlayerPrefs.GetInt("soundOnOff") == 0)
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;
            }
        }
    }

    /// <summary>
    /// Skipped while the win dialog is active. Time freezes one second later through
    /// GamePausedOnFailed, so the dialog's Animator plays for one second of normal time first.
    /// </summary>
    public void gameover()
    {
        if (!completedialogs.activeInHierarchy)
        {
            faileddialogs.GetComponent<Animator>().enabled = true;
            print("失败");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("Shipinjie");
                }
            }
            faileddialogs.SetActive(true);
            rcccanvas.SetActive(false);
            steeringwheel.steeringWheelControl = false;
            Invoke("gameoverads", 0.01f);
            Invoke("GamePausedOnFailed", 1f);
        }
    }

    void GamePausedOnFailed()
    {
        Debug.Log("22");
        Time.timeScale = 0;
    }

    /// <summary>
    /// gamefail stays true after the first call, so the log runs only for the first failure in this
    /// scene instance; Start clears it again.
    /// </summary>
    void gameoverads()
    {
        if (!gamefail)
        {
            print("gameover ads called...");
        }
        gamefail = true;
    }

    public void Gift_Over_CallBack(string num)
    {
        if (num == "0")
        {
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
            Gift_Over_obj.SetActive(false);
        }
        else
        {
            Gift_Over_obj.SetActive(false);
        }
    }
    public void Gift_Over_Click()
    {

    }

    public void Gift_Over_Close()
    {
        Gift_Over_obj.SetActive(false);
    }

    /// <summary>
    /// Counterpart of gameover, guarded by the fail dialog instead. Unlike gameover it leaves
    /// rcccanvas visible, and it reuses GamePausedOnFailed for the freeze.
    /// </summary>
    public void wingame()
    {
        if (!faileddialogs.activeInHierarchy)
        {

            completedialogs.GetComponent<Animator>().enabled = true;
            steeringwheel.steeringWheelControl = false;
            print("胜利！");
         

            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("Shipinjie");
                }
            }
            completedialogs.SetActive(true);
            Invoke("levelCompleteads", 0.01f);
            Invoke("GamePausedOnFailed", 1f);
        }

    }

    void levelCompleteads()
    {
        if (!gamewin)
        {
            print(gamewin + "gamewin false");
            print("gamewin ads called...");
        }
        gamewin = true;
        print(gamewin + "gamewin true");

    }

    public void Mainmenu()
    {
        SceneManager.LoadScene("Mainmenu");
    }
    public void restart()
    {
        // Application.loadedLevel is the build index of the current scene, so this reloads it. The
        // hideads invoke belongs to this object, which the reload destroys.
        SceneManager.LoadScene(Application.loadedLevel);
        Invoke("hideads", 1.0f);
    }

    void hideads()
    {
    }

    /// <summary>
    /// On status "0" the chain checks the completed flags for level1 through level8 in order and
    /// loads levelselection at the first one that is 1. If none is set, or the status is anything
    /// else, nothing happens. Every branch loads the same scene.
    /// </summary>
    public void NextLevel_CallBack(string num)
    {
        if (num == "0")
        {
            if (PlayerPrefs.GetInt("level1 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level2 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level3 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level4 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level5 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level6 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level7 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
            else if (PlayerPrefs.GetInt("level8 is completed") == 1)
            {
                SceneManager.LoadScene("levelselection");
            }
        }
    }

    /// <summary>
    /// Same chain as NextLevel_CallBack, without the status check.
    /// </summary>
    public void nextlevel()
    {  
        if (PlayerPrefs.GetInt("level1 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level2 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level3 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level4 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level5 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level6 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level7 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
        else if (PlayerPrefs.GetInt("level8 is completed") == 1)
        {
            SceneManager.LoadScene("levelselection");
        }
    }
    }
