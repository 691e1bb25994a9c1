/*
 * Keeps a single purchase and video bridge alive across scene loads and passes each request to the
 * hosting Android activity, which runs its method of the same name. The activity writes the keys the
 * scripts read (Yes, Guanka, Cheshenpifu, DanTime) when a purchase succeeds; this script writes none.
 */
using UnityEngine;

public class VIPbuy : MonoBehaviour {

    public static VIPbuy Instance = null;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Yes()
    {
        CallActivity("Yes");
    }

    public void CheshenpifuYes()
    {
        CallActivity("CheshenpifuYes");
    }

    public void GuankaYes()
    {
        CallActivity("GuankaYes");
    }

    public void Shipin()
    {
        CallActivity("Shipin");
    }

    public void DanTime()
    {
        CallActivity("DanTime");
    }

    public void Pause()
    {
        CallActivity("Pause");
    }

    void CallActivity(string method)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(method);
            }
        }
    }
}
