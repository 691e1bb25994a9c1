using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drains a fuel gauge: the first Image in its children loses 0.09 fill per second while isdead is
/// true, and at 0.1 or below the game pauses once with an alert until closeAlert resumes it.
/// </summary>
public class truckFuell : MonoBehaviour
{
    public static bool isdead;
    bool isFuel;
    public GameObject alertFuel;

    // Use this for initialization
    void Start()
    {
        isdead = true;
        isFuel = true;
        

    }

    // Update is called once per frame
    void Update()
    {
        if (isdead)
        {
            // Starting from 1, the gauge reaches 0.1 after 0.9 / 0.09 = 10 seconds of unpaused
            // play; deltaTime is 0 while paused, so draining stops.
            gameObject.GetComponentInChildren<Image>().fillAmount -= 0.09f * Time.deltaTime;
            if (gameObject.GetComponentInChildren<Image>().fillAmount <= .1f &&isFuel)
            {
                alertFuel.SetActive(true);
                Debug.Log("333");
                Time.timeScale = 0;

                print("fuel is lowwwwwwwwwwwwwwwwwww");
                // isFuel keeps the alert and pause to a single occurrence per Start.
                isFuel = false;
            }
        }
       
    }
    public void closeAlert()
    {
        // Resuming time lets the drain continue toward 0, but isFuel prevents the alert from
        // reappearing.
        Time.timeScale = 1;
        alertFuel.SetActive(false);
    }
}
