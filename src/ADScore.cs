/*
 * Shows the score as 0 or 200 depending on the saved "PlayVideoScore" flag, opens Board once on a
 * first entry with no score, and sends its button press to the Android activity's GetScore method.
 */
using UnityEngine;
using UnityEngine.UI;
public class ADScore : MonoBehaviour {
    public static ADScore instance;
    public Text score;
    public GameObject Board;
    void Awake()
    {
        instance = this;
        Debug.Log("!!!"+PlayerPrefs.GetInt("PlayVideoScore"));
        Debug.Log("!!!" + PlayerPrefs.GetInt("FirstEnter"));
        if (PlayerPrefs.GetInt("PlayVideoScore") == 0)
        {
            score.text = "0 分";
            if (PlayerPrefs.GetInt("FirstEnter") == 1)
            {
                // Clearing FirstEnter before showing Board means the panel opens on only one
                // Awake; later scene loads read 0 and skip it until something sets the flag to 1
                // again.
                PlayerPrefs.SetInt("FirstEnter", 0);
                Board.SetActive(true);
            }
        }
        else
        {
            score.text = "200 分";
        }
    }
    public void ClickButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("GetScore");
            }
        }
    }
}
