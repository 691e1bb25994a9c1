using UnityEngine;

/// <summary>
/// Alternates two steering objects: once the active one's Animator is disabled, it is nudged toward
/// the rest rotation read from RightSt at Start, and the other object is activated.
/// </summary>
public class steeringback : MonoBehaviour {

    public GameObject LeftSt;
    public GameObject RightSt;
    Quaternion restRotation;
    bool first;
	// Use this for initialization
	void Start () {
        restRotation = RightSt.transform.rotation;

    }

    // Update is called once per frame
    void Update () {

        if (LeftSt.activeInHierarchy && LeftSt.GetComponent<Animator>().enabled == false)
        {
            // This Lerp runs only once before deactivation, so just one partial step toward rest
            // is applied.
            LeftSt.transform.rotation = Quaternion.Lerp(LeftSt.transform.rotation, restRotation, Time.deltaTime * 2);
            LeftSt.SetActive(false);
            RightSt.SetActive(true);
        }
        else if (first == false)
        {
            // The first frame in which the left branch does not fire only sets first, so the
            // right-hand check starts on later frames.
            first = true;
        }
        else if (RightSt.activeInHierarchy && RightSt.GetComponent<Animator>().enabled == false)
        {
            RightSt.transform.rotation = Quaternion.Lerp(RightSt.transform.rotation, restRotation, Time.deltaTime * 2);
            LeftSt.SetActive(true);
            RightSt.SetActive(false);
        }
    }
}
