/*
 * Logs a marker line and calls the VIP method on the hosting Android activity, which it reaches
 * through UnityPlayer.currentActivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class guanka : MonoBehaviour
{
    public void Guanka()
    {
        Debug.Log("-------------关卡购买-------------");
        // The using blocks release both JNI references as soon as the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("VIP");
            }
        }
    }
}
