using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// Wires the time-related buttons. Two buttons call VIPbuy. One either pauses the game and opens a
/// panel, or asks the Android activity to UnLockTime, depending on the saved "isHeiBao" value. The
/// last two resume time.
/// </summary>
public class shijian : MonoBehaviour {

    public Button SJgm;
    public Button Shijianss;
    public Button dianji;
    public GameObject xxxx;
    IEnumerator ResumeLater()
    {
        print("22222222222222");
        yield return new WaitForSeconds(10);
        Time.timeScale = 1;
        print("1231231312312");
        
    }
    public Button ship1;
    public Button Shijianss1;
    // Use this for initialization
    void Start () {

        ship1.onClick.AddListener(() =>
        {
            VIPbuy.Instance.Shipin();

        });
        SJgm.onClick.AddListener(() =>
        {

            VIPbuy.Instance.DanTime();

        });
        dianji.onClick.AddListener(() =>
        {
            // With "isHeiBao" at 0, the click pauses and opens xxxx only while "Yes" is still 0;
            // any other "isHeiBao" value goes straight to the Android call.
            if (PlayerPrefs.GetInt("isHeiBao") == 0)
            {
                if (PlayerPrefs.GetInt("Yes") == 0)
                {
                    // A timeScale of 0 halts scaled time, physics and deltaTime-based motion until
                    // Shijianss or Shijianss1 sets it back to 1.
                    Time.timeScale = 0;
                    xxxx.SetActive(true);
                }

            }
            else
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("UnLockTime");
                    }
                }
            }

        });
        Shijianss.onClick.AddListener(() =>
        {
            // Resumes only when "Yes" is 0, the same condition under which dianji paused the game.
            if (PlayerPrefs.GetInt("Yes")==0)
            {
                Time.timeScale = 1;
            }
            
        });
        Shijianss1.onClick.AddListener(() =>
        {
            if (PlayerPrefs.GetInt("Yes") == 0)
            {
                Time.timeScale = 1;
            }
            
        });
    }
	


}
