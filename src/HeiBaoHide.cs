/*
 * Does the opposite check: it deactivates its GameObject on Awake only when "isHeiBao" is 1.
 */
using UnityEngine;

public class HeiBaoHide : MonoBehaviour {
    void Awake()
    {
        if (PlayerPrefs.GetInt("isHeiBao") == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
