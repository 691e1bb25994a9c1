/*
 * The pickup button's script. Its click sets the key pickuptrash and the static checkanimation,
 * which the collection point scripts read and clear in their Update, and hides the button until
 * the next point shows it.
 */
using UnityEngine;

public class pickupgarbage : MonoBehaviour {

    public static bool checkanimation;

    public void pickup()
    {
        PlayerPrefs.SetInt("pickuptrash", 1);
        checkanimation = true;
        gameObject.SetActive(false);
    }
}
