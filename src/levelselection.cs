/*
 * Drives the level-selection screen from values kept in PlayerPrefs. When the "Guanka" or "Yes"
 * flag is 1, Start and then every Update hide the lock and promo objects and write an unlock flag
 * of 1 for levels 0 through 8. Otherwise Start shows a lock image for each of levels 2 to 8 whose
 * flag is not 1. levelselect either records the chosen level and loads the store scene, or, for a
 * locked level, shows the lock panel briefly or calls the Android activity, depending on
 * "isHeiBao". The gift callbacks take a status string and unlock every level only when it is "0".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class levelselection : MonoBehaviour
{

    public Button SP;
    public GameObject Aaaaa;
    public GameObject VIPYes;
    public GameObject GuankaYes;

    public static int num;
    public int levellock;
    public GameObject lockpanel;
    public GameObject scrolling;
    public GameObject[] lockimges;
    public Button nextButton;
    public GameObject BuyBtn;
    public GameObject Gift_Buy_obj;
    public GameObject gift_buy_obj;
    /// <summary>
    /// Static handle to the screen, overwritten by each Awake, so the most recently woken instance
    /// wins.
    /// </summary>
    public static levelselection instance = null;
    private static UnityAction aj;
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Listeners are attached only when "isHeiBao" is 0; with any other value SP and nextButton
        // get no handler from this script.
        if (PlayerPrefs.GetInt("isHeiBao") == 0)
        {
            SP.onClick.AddListener(() => { VIPbuy.Instance.Shipin(); });
            // The next button shows GuankaYes only while both flags are still 0; once either is 1
            // the click does nothing here.
            nextButton.onClick.AddListener(() => { if (PlayerPrefs.GetInt("Guanka") == 0 && PlayerPrefs.GetInt("Yes") == 0) { GuankaYes.SetActive(true); } });
        }
        // Either flag at 1 unlocks everything: keys "level0 unlock" through "level8 unlock" are
        // set to 1, which levelselect reads later.
        if (PlayerPrefs.GetInt("Guanka") == 1 || PlayerPrefs.GetInt("Yes") == 1)
        {
            Aaaaa.SetActive(false);
            if (PlayerPrefs.GetInt("Yes") == 1)
            {
                VIPYes.SetActive(false);
                Aaaaa.SetActive(false);
            }
            lockpanel.SetActive(false);
            Time.timeScale = 1;
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
        }
        else
        {
            if (loadingbar.Hei == "2" && loadingbar.Shang == "1")
            {
                BuyBtn.SetActive(false);
                gift_buy_obj.SetActive(true);
            }

            Time.timeScale = 1;
            // Lock images cover levels 2 to 8 only, so lockimges needs at least seven entries,
            // with index 0 for level 2; for example, level 5 maps to lockimges[3]. Level 1 has no
            // image because levelselect always lets it through.
            for (int i = 2; i < 9; i++)
            {
                if (PlayerPrefs.GetInt("level" + i + " unlock") == 1)
                {
                    lockimges[i - 2].SetActive(false);
                }


                else
                {
                    lockimges[i - 2].SetActive(true);
                }
            }

            // Invoked by name, so renaming levelselectionADscall would silently stop the call.
            Invoke("levelselectionADscall", 0.01f);

        }
    }
    void levelselectionADscall()
    {

    }


    public void Gift_Buy_obj_btn()
    {
        Gift_Buy_obj.SetActive(true);
    }

    public void Gift_Buy_CLOSE()
    {
        Gift_Buy_obj.SetActive(false);
    }
    public void Gift_Buy_OnCLICK()
    {
        print("111111111111111111111111111111111111111111111");
    }

    /// <summary>
    /// Status "0" writes the unlock flag for levels 0 to 8 and leaves the panel as it is; any other
    /// string, including null, only closes Gift_Buy_obj.
    /// </summary>
    public void Gift_Buy_CallBack(string num)
    {
        if (num == "0")
        {
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
        }
        else
        {
            Gift_Buy_obj.SetActive(false);
        }
    }

    public void gift_buy_CLOSE()
    {
        gift_buy_obj.SetActive(false);
    }
    public void gift_buy_OnCLICK()
    {
    }

    /// <summary>
    /// Same handling as Gift_Buy_CallBack, but for the gift_buy_obj panel that Start shows when
    /// loadingbar.Hei is "2" and Shang is "1".
    /// </summary>
    public void gift_buy_CallBack(string num)
    {
        if (num == "0")
        {
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
        }
        else
        {
            gift_buy_obj.SetActive(false);
        }
    }


    /// <summary>
    /// Escape returns to Mainmenu only while the active scene is named levelselection. The unlock
    /// block repeats Start's, so a Guanka or Yes flag that becomes 1 while the screen is open hides
    /// the lock objects within a frame.
    /// </summary>
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "levelselection")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("Mainmenu");
            }
        }
        if (PlayerPrefs.GetInt("Guanka") == 1 || PlayerPrefs.GetInt("Yes") == 1)
        {
            Aaaaa.SetActive(false);
            if (PlayerPrefs.GetInt("Yes") == 1)
            {
                VIPYes.SetActive(false);
                Aaaaa.SetActive(false);
            }
            lockpanel.SetActive(false);
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
        }
    }

    /// <summary>
    /// num is the level index used in the PlayerPrefs keys, and level 1 is playable even without
    /// its unlock flag. For num 3 with "level3 unlock" at 1, "levels" becomes 3 and "level3 cars"
    /// is 1 while the other eight "cars" keys are 0; waypoints reads this pair to pick its cars.
    /// </summary>
    public void levelselect(int num)
    {
        PlayerPrefs.SetInt("freemodeslect", 1);
        PlayerPrefs.SetInt("freemodescriptoff", 1);
        if (PlayerPrefs.GetInt("level" + num + " unlock") == 1 || num == 1)
        {
            // SceneManager.LoadScene finishes on the next frame, so the writes after it still run
            // during this call.
            SceneManager.LoadScene("store");
            PlayerPrefs.SetInt("levels", num);
            for (int i = 0; i < 9; i++)
            {
                if (i == num)
                {
                    PlayerPrefs.SetInt("level" + i + " cars", 1);
                }
                else
                {

                    PlayerPrefs.SetInt("level" + i + " cars", 0);
                }
                print("forloop elseeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeee" + i);
            }
        }

        else
        {
            print("" + PlayerPrefs.GetInt("level" + num + " unlock"));
            print("" + num);
            if (PlayerPrefs.GetInt("isHeiBao") == 0)
            {
                lockpanel.SetActive(true);
                scrolling.SetActive(false);
                // lockpanel1 is invoked by name after one second of scaled time to bring the
                // scroll view back; Start has set timeScale to 1, so the timer runs.
                Invoke("lockpanel1", 1);

			}
            else
            {
                // AD广告请求，成功后解锁关卡选择
                Debug.Log("ADUnLockLevel");
                // UnLockLevel is called with no level argument, and this path writes no unlock
                // flag itself.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        currentActivity.Call("UnLockLevel");
                    }
                }
            }
        }
    }
    public void backtomenu()
    {

        SceneManager.LoadScene("Mainmenu");
        // ShowAD runs after the scene change is requested but before the switch happens on the
        // next frame.
        Admanager.Instance.ShowAD();
    }

    public void Chaping()
    {
		Debug.Log("-------------差评广告-------------");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("Chaping");
			}
		}
    }

    public void lockpanel1()
    {
        lockpanel.SetActive(false);
        scrolling.SetActive(true);
    }
}
