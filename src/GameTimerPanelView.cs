/*
 * Drives a timer panel. Two buttons can open Vipjia, and TimerClick opens either Black or White.
 * The PlayerPrefs keys VIP, DanTime and Yes, together with the static strings loadingbar.Shang and
 * loadingbar.Hei, decide what may appear. Awake wires the listeners and sets the starting state.
 * Update keeps Vipjia hidden once VIP or DanTime is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimerPanelView : MonoBehaviour {
    //** Unity Event Functions **
    public GameObject Vipjia;
    public GameObject White;
    public GameObject Black;
    public GameObject RedPoint;

        public Button jiahao;
        public Button jiahao1;
    public GameObject VVV;

    void Update()
    {
        // This is checked every frame so that Vipjia closes as soon as either key becomes 1 while
        // the panel is open.
        if (PlayerPrefs.GetInt("VIP") == 1 || PlayerPrefs.GetInt("DanTime") == 1) {
            Vipjia.SetActive(false);
        }

    }

    void Awake () {
            // Both listeners open Vipjia only when Yes and DanTime are both 0. A key that was
            // never written reads as 0, so on a fresh install the buttons open it.
            jiahao.onClick.AddListener(() =>
            {
                if (PlayerPrefs.GetInt("Yes") == 0 && PlayerPrefs.GetInt("DanTime") == 0) { 
                Vipjia.SetActive(true);
                }

            });

        jiahao1.onClick.AddListener(() =>
        {
            if (PlayerPrefs.GetInt("Yes") == 0 && PlayerPrefs.GetInt("DanTime") == 0)
            {
                Vipjia.SetActive(true);
            }

        });

        if (PlayerPrefs.GetInt("VIP") == 1 || PlayerPrefs.GetInt("DanTime") == 1) {
            Vipjia.SetActive(false);
        }

        
        // This is a string comparison: only the exact value "1" hides RedPoint.
        if (loadingbar.Shang == "1") {
            RedPoint.SetActive(false);
        }

    }


    public void TimerClick()
    {
        if (PlayerPrefs.GetInt("VIP") == 1 || PlayerPrefs.GetInt("DanTime") == 1) {
            Vipjia.SetActive(false);

        }
        // Only the exact value "2" opens Black. Any other value, null included, opens White.
        if (loadingbar.Hei == "2") {
           
            Black.SetActive(true);
        } else { 
            White.SetActive(true); }
    }
    //差评
    public void Chaping2()
    {
        Debug.Log("-------------差评广告2-------------");
        // Calls UnLockTime on the hosting Android activity through the UnityPlayer bridge.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("UnLockTime");
            }
        }
    }
}
