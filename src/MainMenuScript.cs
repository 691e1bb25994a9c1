/*
 * Drives the main menu. On start it syncs the sound toggle and AudioListener volume with the
 * soundOnOff preference, and it switches between the menu, settings and quit panels, with Escape
 * alternating between opening and closing the quit dialog. It also calls Android activity methods
 * through the Java bridge, rotates a promotional image downloaded from a '|'-separated list of
 * URLs, and unlocks levels from a gift callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

    public GameObject VIPButton;
    public GameObject VIPPanel;
    public GameObject VVVV;

    GameObject helpScreen;
    GameObject ExitDialog;
    bool isMainMenuEnable;
    GameObject ModeSelect;
    GameObject logo;
    bool isFirstTym;
    GameObject transparentBg;
    static MainMenuScript instance;

    int soundOnOrOff = 1;

    public GameObject settingpanel, settingpanelclose, soundOnOff, quitdialog;
    public Toggle soundOnOffToggle;
    public GameObject menupanel;

    bool checkquit;

    /// <summary>
    /// Gets the current instance.
    /// </summary>
    /// <value>The instance.</value>
    public static MainMenuScript Instance
    {
        // Lazily finds the scene's MainMenuScript; Start does not assign it, so the first access
        // performs the search.
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MainMenuScript>();
            }
            return instance;
        }
    }

    // Use this for initialization
    void Start () 
	{
        if (loadingbar.Hei == "2" && loadingbar.Shang == "1")
        {
            GameObject.Find("Canvas").transform.Find("ThreePanel").gameObject.SetActive(true);
        }
        /// <summary>
        /// 控制退出一级界面
        /// </summary>
        checkquit = false;
        // With no saved key, the default of 1 is stored and the toggle turned on, but
        // AudioListener.volume is left as it was.
        if (PlayerPrefs.HasKey ("soundOnOff")) {
			if (PlayerPrefs.GetInt ("soundOnOff") == 1) {
				soundOnOffToggle.isOn = true;
                AudioListener.volume = 1;
			} else {
				soundOnOffToggle.isOn = false;
                AudioListener.volume = 0;
            }
		} else {
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
			soundOnOffToggle.isOn = true;
		}      
        Time.timeScale = 1;
	}

    public void ExitGame()
    {
        // Works only on Android: it calls U3DToAndroidExit on the current Unity activity through
        // the Java bridge.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("U3DToAndroidExit");
            }
        }
    }

	void Update () 
	{
        // Checked every frame, so once Yes is 1 the VIP button and VVVV stay hidden.
        if (PlayerPrefs.GetInt("Yes") == 1)
        {
            VIPButton.SetActive(false);
            VVVV.SetActive(false);
        }
        if (SceneManager.GetActiveScene().name == "Mainmenu")
        {

            // checkquit makes each Escape press alternate between opening the quit dialog and
            // closing it; quitbtn and noquit also set it, so the buttons and Escape stay in step.
            if (Input.GetKeyDown(KeyCode.Escape) && checkquit == false)
            {
                quitbtn();
                checkquit = true;
            }
            else if (Input.GetKeyDown(KeyCode.Escape) && checkquit == true)
            {
                noquit();
                checkquit = false;
            }
        }

    }

    public GameObject NEITUI;
    public RawImage a;
    string[] imageUrls;

    public void QieGe(string str)
    {
        imageUrls = str.Split(new char[] { '|' });
    }

    IEnumerator TuPian()
    {
        // The index wraps with modulo, so with three URLs and i at 4 the image at index 1 is
        // fetched.
        WWW www = new WWW(imageUrls[loadingbar.i % imageUrls.Length]);
        yield return www;
        a.texture = www.texture;
        www.Dispose();
        // Runs after the download finishes, by which time NeiTui_CallBack has already incremented
        // i.
        if (loadingbar.i == imageUrls.Length)
        {
            loadingbar.i = 0;
        }
    }

    public void RawImage_OnClick()
    {
        print("1111");
    }

    public void NeiTui_CallBack(string str)
    {
        QieGe(str);
        // StartCoroutine runs TuPian up to its first yield before returning, so the URL is picked
        // with i before the increment below. For example, with three URLs and i at 2, index 2 is
        // fetched, i becomes 3, and it is reset to 0 when the download finishes.
        StartCoroutine(TuPian());
        loadingbar.i++;
        print("==" + imageUrls.Length);
        print("==" + loadingbar.i);

        print("" + imageUrls[0]);
        if (imageUrls.Length > 1)
        {
            print("" + imageUrls[1]);
        }
    }

    public void playbtn()
    {
        UnityEngine.Debug.Log("-------------视频解锁-------------");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
            }
        }

        SceneManager.LoadScene("levelselection");
    }

    /// <summary>
    /// 礼包按钮
    /// </summary>
    public GameObject Gift_Begin_obj;

    public void Gift_Begin_CallBack(string num)
    {
        // 视频奖励成功
        if(num == "0")
        {
            // Sets the unlock flag for levels 0 through 8, nine keys in all; any other value only
            // closes the panel.
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("level" + i + " unlock", 1);
            }
            Gift_Begin_obj.SetActive(false);
        }
        else
        {
            Gift_Begin_obj.SetActive(false);
        }
    }

    public void Gift_Begin_Click()
    {
    }

    public void Gift_Begin_Close()
    {
        Gift_Begin_obj.SetActive(false);
    }

    /// <summary>
    /// 设置的部分
    /// </summary>
    public void setting()
    {
        // The gift panel opens together with settings only under the same Hei and Shang values
        // that show ThreePanel in Start.
        if(loadingbar.Hei == "2" && loadingbar.Shang == "1")
        {
            Gift_Begin_obj.SetActive(true);
        }
        settingpanel.GetComponent<Animator>().enabled = true;
        settingpanel.SetActive (true);
		menupanel.SetActive (false);
		quitdialog.SetActive (false);
	}

	public void settingpanelclosebtn()
	{
		settingpanel.SetActive (false);
		menupanel.SetActive (true);
	}

	public void quitbtn()
	{
        // noquit disables this Animator when closing, so it is re-enabled here before the dialog
        // is shown.
        quitdialog.GetComponent<Animator>().enabled = true;
        quitdialog.SetActive (true);
		menupanel.SetActive (false);
		settingpanel.SetActive (false);
        checkquit = true;
        Invoke("quitdilougsads", 1);
    }

    void quitdilougsads()
    {
    }

	public void quit()
	{
        Application.Quit ();
	}

    public void noquit()
    {
        quitdialog.SetActive(false);
        quitdialog.GetComponent<Animator>().enabled = false;
        menupanel.SetActive(true);
        checkquit = false;
        Invoke("Hidequitdilougsads", 0.01f);
    }

    void Hidequitdilougsads()
    {
    }

    /// <summary>
    /// Plays the click sound on this object's AudioSource, then saves the toggle state and applies
    /// it to the global volume.
    /// </summary>
    public void soundOnOffAction()
	{
		GetComponent<AudioSource> ().Play ();
		if (soundOnOffToggle.isOn) {
			soundOnOrOff = 1;
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
			AudioListener.volume = 1;
		} else {
			soundOnOrOff = 0;
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
			AudioListener.volume = 0;
		}
	}

	public void shareURL()
	{
        SocialNetworks.ShareURL("https://play.google.com/store/apps/details?id=com.example.truckgame", "com.example.truckgame");
	}

	public void MoreGame()
	{
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("MoreGame");
            }
        }
    }

    public int xx=1280;
    public int yy = 720;
}
