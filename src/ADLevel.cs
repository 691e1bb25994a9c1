/*
 * Uses the saved "Guanka" flag the same way: at 1 the panel is hidden, otherwise the close control
 * appears after three seconds and the button calls UnLockLevel on the Android activity.
 */
using UnityEngine;

public class ADLevel : MonoBehaviour {
    public static ADLevel instance;
    public GameObject Board;
    public GameObject close;
    void Awake()
    {
        instance = this;
        if (PlayerPrefs.GetInt("Guanka") == 1)
        {
            Board.SetActive(false);
        }
        else
        {
            close.SetActive(false);
            Invoke("ShowClose", 3);
        }
    }
    public void ClickButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The activity method is looked up by name at run time, so this string must match
                // a method on the Android side.
                jo.Call("UnLockLevel");
            }
        }
    }
    public void ShowClose()
    {
        close.SetActive(true);
    }
}
