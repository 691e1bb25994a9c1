/*
 * Keeps a single ad helper alive across scene loads and passes ad requests to the hosting Android
 * activity. Awake stores the first instance in the static Instance field and destroys any later
 * copy, so scenes that each hold one do not pile up duplicates.
 */
using UnityEngine;
using UnityEngine.UI;

public class Admanager : MonoBehaviour {

    public static Admanager Instance = null;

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
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Calls the activity's ShowAD method. StoreControl.Backbtn reaches this method through
    /// Instance, which stays null until some Admanager has run Awake.
    /// </summary>
    public void ShowAD()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ShowAD");
            }
        }
    }

    public void ShowPauseAD()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
            }
        }
    }
}
