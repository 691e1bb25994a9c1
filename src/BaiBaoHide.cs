/*
 * Deactivates its own GameObject on Awake when "isHeiBao" reads 0, which is also the result when
 * the key was never saved.
 */
using UnityEngine;

public class BaiBaoHide : MonoBehaviour {
    void Awake()
    {
        if (PlayerPrefs.GetInt("isHeiBao") == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
