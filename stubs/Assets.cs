/*
 * Stand-ins for the two outside assets the scripts use, which are not rebuilt here: the vehicle
 * controller (only the two switches the scripts set) and the native share plugin (it logs and
 * records the share). CrossPlatformInput holds one empty type so that LevelManager's using
 * directive resolves; nothing in it is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
}

public static class SocialNetworks
{
    /// <summary>Not the plugin's API: the stand-in's record of what was shared.</summary>
    public static readonly List<string> shared = new List<string>();

    public static void ShareURL(string url, string id)
    {
        shared.Add(url);
        Debug.Log("share: " + url);
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager { }
}
