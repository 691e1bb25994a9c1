/*
 * Runs the first garbage pickup point of level 6. Entering its trigger shows the pickup button,
 * and the static pickupgarbage.checkanimation flag then starts a cut scene three seconds later.
 * After eleven seconds the main camera, controls and trash can return, and one second later the
 * next point is switched on. Progress is kept in PlayerPrefs keys that the other pickup points
 * also write, and this point checks whether the other two points are already done. The truck's
 * materials are tinted from the saved colour index at start.
 */
using UnityEngine;

public class colliderscriptl6p1 : MonoBehaviour {

    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject level6;
    public GameObject trashcan;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;
    public missioncomplete missionComplete;
    public GameObject fillimg;
    public RCCCarControllerV2 steeringwheel;
    bool check;
    public colliderscriptl6p2 level6p1;
    public Material[] materials;
    public GameObject truckBody;
    public GameObject pickupbtn;

    // Use this for initialization
    void Start () {
        // Resets this point's collected flag on every scene load, so the completion check in the
        // other points sees 0 until this point's cut scene has run.
        PlayerPrefs.SetInt("garbagecollelv6p1", 0);
        PlayerPrefs.SetInt("fillimage", 1);
        truckslection();
    }
	
	// Update is called once per frame
	void Update () {
        // The flag is static and shared with the other pickup scripts; each one clears it after a
        // single look, so only the first script whose Update sees it in a frame acts on it.
        if (pickupgarbage.checkanimation)
        {
            if (PlayerPrefs.GetInt("pickuptrash") == 1)
            {
                collidercube.SetActive(false);
                // The collider cube is hidden at once, and the cut scene is delayed by three
                // seconds.
                Invoke("pickupanimation", 3);
            }
            pickupgarbage.checkanimation = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Level6p1")
        {
            // An object tagged "Level6p1" destroys this point, but the pickup button is still
            // shown on every trigger entry, including that one.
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
        // Find returns null unless an active object is named exactly "Animation-l6p1", and the
        // Play call on the next line would then throw; the Inspector value of animationObj is
        // overwritten here.
        animationObj = GameObject.Find("Animation-l6p1");
        animationObj.GetComponent<Animation>().Play("Take 0010");
        print("animation start");
        // Marks point 1 as collected and moves the "active" marker to point 2.
        PlayerPrefs.SetInt("garbagecollelv6p1", 1);
        PlayerPrefs.SetInt("level6 is active", 0);
        PlayerPrefs.SetInt("level6 point2 is active", 1);
        // Both eleven-second Invokes end the cut scene together, bringing back the camera and
        // controls and also the trash can hidden above.
        Invoke("maincamerainvoke", 11);
        Invoke("trashcans", 11);
    }
    public void maincamerainvoke()
    {
        // Restores wheel input from the saved "steeringoff" setting: 0 leaves the wheel disabled
        // and any other value enables it.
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
        // Level 6 completes and level 7 unlocks only if points 2 and 3 are already marked when
        // this point finishes; if this point is collected first, this code does not repeat the
        // check.
        if (PlayerPrefs.GetInt("garbagecollelv6p2") == 1 && PlayerPrefs.GetInt("garbagecollelv6p3") == 1)
        {
            PlayerPrefs.SetInt("level6 is completed", 1);
            PlayerPrefs.SetInt("level7 unlock", 1);
        }
    }
    public void collider()
    {
        collidercube.SetActive(false);
        level6.SetActive(false);
        // The next point is reached through colliderscriptl6p2's point1 field, so that reference
        // must be assigned.
        level6p1.point1.SetActive(true);
    }
    public void trashcans()
    {
        trashcan.SetActive(true);
    }
    public void truckslection()
    {
        // "truckcolor" (default 0) indexes materials, so a saved value outside the array throws;
        // Renderer.materials yields per-renderer instances, so the shared material assets stay
        // unchanged.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);

    }

}
