/*
 * Shows a skin-unlock panel unless PlayerPrefs "Cheshenpifu" is 1, delaying its close control by
 * three seconds and passing the button press to the Android activity's UnLockSkin.
 */
using UnityEngine;

public class ADSkin : MonoBehaviour {
    public static ADSkin instance;
    public GameObject Board;
    public GameObject close;
    void Awake()
    {
        instance = this;
        if (PlayerPrefs.GetInt("Cheshenpifu") == 1)
        {
            Board.SetActive(false);
        }
        else
        {
            close.SetActive(false);
            // ShowClose runs by name after three seconds; until then the shown panel has no
            // visible close control.
            Invoke("ShowClose", 3);
        }
    }
    public void ClickButton()
    {
        Debug.Log("ADUnLockSkin");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("UnLockSkin");
            }
        }
    }
    public void ShowClose()
    {
        close.SetActive(true);
    }
}
