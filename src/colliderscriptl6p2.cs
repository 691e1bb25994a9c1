/*
 * Runs the second pickup point of level 6 in the same way as the first. Entering the trigger shows
 * the pickup button, and the shared pickupgarbage flag starts a cut scene three seconds later;
 * eleven seconds after that the camera, controls and trash can return. On finishing, it records
 * point 2 as collected and passes the active marker to point 3. It also hides the object that
 * point 1 switched on and shows point 3. Unlike the first point, it does not check whether the
 * level is complete.
 */
using UnityEngine;

public class colliderscriptl6p2 : MonoBehaviour {

    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject point1;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;
    public missioncomplete missionComplete;
    public GameObject fillimg;
    public colliderscriptl6p3 level6p3;
    public RCCCarControllerV2 steeringwheel;
    bool check;
    public Material[] materials;
    public GameObject truckBody;
    public GameObject pickupbtn;

    // Use this for initialization
    void Start () {
        truckslection();
        // Clears this point's collected flag on load, so point 1's completion check reads 0 until
        // this cut scene has run.
        PlayerPrefs.SetInt("garbagecollelv6p2", 0);
        PlayerPrefs.SetInt("fillimage", 1);
    }
	
	// Update is called once per frame
	void Update () {
        // The static flag is consumed by whichever pickup script's Update sees it first in a
        // frame.
        if (pickupgarbage.checkanimation)
        {
            if (PlayerPrefs.GetInt("pickuptrash") == 1)
            {
                collidercube.SetActive(false);
                Invoke("pickupanimation", 3);
            }
            pickupgarbage.checkanimation = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Level6p2")
        {
            // Only an object tagged "Level6p2" destroys this point; the pickup button appears for
            // any tag.
            Destroy(gameObject);
        }
        pickupbtn.SetActive(true);
    }
    public void pickupanimation()
    {
        steeringwheel.steeringWheelControl = false;
        fillimg.SetActive(false);
        trashcan.SetActive(false);
        maincamera.SetActive(false);
        missioncontrolls.SetActive(false);
        truck.SetActive(true);
        animationcamera.SetActive(true);
        // Needs an active object named exactly "Animation-l6p2", otherwise Find gives null and
        // Play throws.
        animationObj = GameObject.Find("Animation-l6p2");
        animationObj.GetComponent<Animation>().Play("Take 0010");
        print("animation start");
        // Records collection and moves the active marker from point 2 to point 3, clearing "level6
        // is active" again.
        PlayerPrefs.SetInt("garbagecollelv6p2", 1);
        PlayerPrefs.SetInt("level6 is active", 0);
        PlayerPrefs.SetInt("level6 point2 is active", 0);
        PlayerPrefs.SetInt("level6 point3 is active", 1);
        Invoke("maincamerainvoke", 11);
        Invoke("trashcans", 11);
    }
    public void maincamerainvoke()
    {
        // The wheel stays disabled when "steeringoff" is 0; any other value re-enables it.
        if (PlayerPrefs.GetInt("steeringoff") == 0)
        {
            steeringwheel.steeringWheelControl = false;
            print("steeringcontrols onnnnnnnn");
        }
        else
        {
            steeringwheel.steeringWheelControl = true;
            print("steeringcontrols offffff");
        }
        animationcamera.SetActive(false);
        maincamera.SetActive(true);
        missioncontrolls.SetActive(true);
        Invoke("collider", 1f);
    }
    public void collider()
    {
        collidercube.SetActive(false);
        // point1 is the object that point 1's script turns on when it finishes; hiding it and
        // showing point 3 advances the sequence.
        point1.SetActive(false);
            level6p3.point3.SetActive(true);
    }
    public void trashcans()
    {
        trashcan.SetActive(true);
    }
    public void truckslection()
    {
        // The saved "truckcolor" index must lie inside materials, or this line throws an index
        // exception.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);

    }

}
