/*
 * Shows a camera-unlock panel unless PlayerPrefs "ChangCamera" is 1, and passes the panel's button
 * press to the current Android activity through a Java call.
 */
using UnityEngine;

public class ADCamera : MonoBehaviour {
    public static ADCamera instance;
    public GameObject Board;
    public GameObject close;
    void Awake()
    {
        instance = this;
        if (PlayerPrefs.GetInt("ChangCamera") == 1)
        {
            Board.SetActive(false);
        }
        else
        {
            close.SetActive(false);
            // While the panel is shown, its close control stays hidden for three seconds; Invoke
            // finds ShowClose by its name string, so renaming that method silently removes the
            // close control.
            Invoke("ShowClose", 3);
        }
    }
    public void ClickButton()
    {
        Debug.Log("ADUnLockCamera");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("UnLockCamera");
            }
        }
    }
    public void ShowClose()
    {
        close.SetActive(true);
    }
}
