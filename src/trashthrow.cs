/*
 * Drives the final drop-off point. Entering its trigger shows the pickup button once. The shared
 * pickupgarbage flag then starts this object's Animator-driven cut scene three seconds later, and
 * nine seconds after that the main camera returns and missioncomplete.wingame is called.
 */
using UnityEngine;

public class trashthrow : MonoBehaviour {


    public GameObject level1p1;
    public GameObject level2p2;
    public GameObject level3p3;
    public GameObject level4p4;
    public GameObject level5p5;

    public GameObject level6p3;
    public GameObject level7p3;
    public GameObject level8p3;


    public GameObject animationcamera;
    public GameObject maincamera;
    public GameObject animationObj;
    public GameObject truck;
    public GameObject collidercube;
    public GameObject lastpoint;
    public GameObject levelcomplete;
    public GameObject missioncontrolls;
    public missioncomplete missionComplete;
    public GameObject fillimg;
    public RCCCarControllerV2 steeringwheel;
    bool check;
    public Material[] materials;
    public GameObject truckBody;
    public GameObject pickupbtn;

    // Use this for initialization
    void Start () {
        // Holds the Animator off so the scene does not play at load; pickupanimation re-enables
        // it.
        GetComponent<Animator>().enabled = false;
        truckslection();
    }

    // Update is called once per frame
    void Update () {
        // Same static flag as the level 6 pickup points; it is cleared after one check, so only
        // the first reader in a frame acts on it.
        if(pickupgarbage.checkanimation)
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
        // Any object tagged "levelend" hides the mission controls at once.
        if(other.gameObject.tag == "levelend")
        {
            missioncontrolls.SetActive(false);
        }
        // check limits the pickup button to the first trigger entry; later entries leave the
        // button unchanged.
        if (check == false)
        {
            pickupbtn.SetActive(true);
        }
            check = true;

    }
    public void truckslection()
    {
        // The saved "truckcolor" index must be within materials, or this throws.
        truckBody.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);
        truckBody.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(materials[PlayerPrefs.GetInt("truckcolor", 0)]);

    }
    public void pickupanimation()
    {
        steeringwheel.steeringWheelControl = false;
        fillimg.SetActive(false);
        maincamera.SetActive(false);
        truck.SetActive(true);
        animationcamera.SetActive(true);
        GetComponent<Animator>().enabled = true;
        missioncontrolls.SetActive(false);
        print("animation start");
        // Nine seconds later maincamerainvoke ends the level.
        Invoke("maincamerainvoke", 9);
    }
    public void maincamerainvoke()
    {
        animationcamera.SetActive(false);
        maincamera.SetActive(true);
        // The controls stay hidden after the switch back because wingame ends the mission here.
        missioncontrolls.SetActive(false);
        missionComplete.wingame();
        // One second after the win, the collider cube and the last point are hidden.
        Invoke("collider", 1f);
    }
    public void collider()
    {
        collidercube.SetActive(false);
        lastpoint.SetActive(false);
    }
}
