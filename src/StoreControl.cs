/*
 * Runs the truck colour store. Next steps through four materials in a loop and paints each onto
 * the displayed truck. select saves the chosen index, plays Truck2's animator and loads the
 * Loading scene. Start resets the four colour flags and hides the lock and ad buttons when
 * loadingbar.Shang is "1". After 4.5 seconds it also stops Truck2's animator and shows Next and
 * Select. The counter pressCount, kept in step with arraypos, hides Select on colours after the
 * first unless Cheshenpifu or Yes is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoreControl : MonoBehaviour
{
    /// <summary>
    /// Next wraps with % 4 and reads Mymaterials[arraypos], so this array needs at least four
    /// entries.
    /// </summary>
    public Material[] Mymaterials = new Material[4];
    public GameObject Truck;
    public GameObject Truck2;
    public GameObject Nextbtn;
    public GameObject Selectbtn;
    public Vector3 playerpos;
    /// <summary>
    /// Index of the colour currently painted on the truck. It starts at 0, and select saves it as
    /// truckcolor.
    /// </summary>
    int arraypos;
    int maxmaterials;
    bool check;
    public GameObject BuyColorButton;
    /// <summary>
    /// Assigned in Start to the store that most recently started, which gives other code a static
    /// handle to it.
    /// </summary>
    public static StoreControl instance;
    /// <summary>
    /// Counts Next presses within one pass through the colours. Next resets it to 0 or -1 so that
    /// it stays aligned with arraypos.
    /// </summary>
    private int pressCount;


    public GameObject VideoADButton;
    public GameObject LockButton;

    // Use this for initialization
    void Start()
    {

        instance = this;

        if (loadingbar.Shang == "1")
        {
            LockButton.SetActive(false);
            VideoADButton.SetActive(false);
            BuyColorButton.SetActive(false);
       }
           
    


        
        // The 4.5-second delay lets Truck2's animator play before Turnoff stops it and shows the
        // Next and Select buttons.
        Invoke("Turnoff", 4.5f);
       
        // All four colour flags are cleared on each store visit, so afterwards only the flag set
        // by select reads 1.
        PlayerPrefs.SetInt("redtruck", 0);
        PlayerPrefs.SetInt("yellowtruck", 0);
        PlayerPrefs.SetInt("greentruck", 0);
        PlayerPrefs.SetInt("bluetruck", 0);
        maxmaterials = Mymaterials.Length - 1;



        check = false;

    }

    // Update is called once per frame
    void Update()
    {
      // The Escape key acts only in the scene named store, where it calls the same Backbtn used by
      // the on-screen button.
      if (SceneManager.GetActiveScene().name == "store"){
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Backbtn();
            }
        }
    }

    void Turnoff()
    {
        Truck2.GetComponent<Animator>().enabled = false;
        Nextbtn.SetActive(true);
        Selectbtn.SetActive(true);
     
        
    }
    public void Nextbuttonpressed()
    {


        // Next runs a hundredth of a second later rather than during the click itself.
        Invoke("Next", 0.01f);
        
    }

    

   

    void Next()
    {

        pressCount++;

        Selectbtn.SetActive(true);
        Nextbtn.SetActive(true);

        // The index cycles 0, 1, 2, 3, 0. From 3, the next press gives (3 + 1) % 4 = 0.
        arraypos = (arraypos + 1) % 4;
        // Both material slots receive the same colour's properties, so Truck's renderer must have
        // at least two materials.
        Truck.GetComponent<Renderer>().materials[0].CopyPropertiesFromMaterial(Mymaterials[arraypos]);
        Truck.GetComponent<Renderer>().materials[1].CopyPropertiesFromMaterial(Mymaterials[arraypos]);

        // When unlocked, Select stays available on every colour, and pressCount wraps from 4 back to
        // 0 so it lands on 0 together with arraypos.
        if (PlayerPrefs.GetInt("Cheshenpifu") == 1 || PlayerPrefs.GetInt("Yes") == 1)
        {
           
            if (pressCount == 1)
            {
                Selectbtn.SetActive(true);
            }
            if (pressCount == 2)
            {
                Selectbtn.SetActive(true);
                
            }
            if (pressCount == 3)
            {
                Selectbtn.SetActive(true);
            }
            if (pressCount == 4)
            {
                pressCount = 0;
                Selectbtn.SetActive(true);
                Nextbtn.SetActive(true);
                
            }
            return;
        }
        // On the locked path, Select is hidden for colours 1 to 3. Trace: presses 1 to 3 set
        // pressCount to 1, 2 and 3, and at 3 it is set to -1. Press 4 brings pressCount to 0 as
        // arraypos returns to 0, which shows Select again.
        Debug.Log("ADUnLockSkin");
        if (pressCount == 1)
        {
            Selectbtn.SetActive(false);
            
        }
        if (pressCount == 2)
        {
            Selectbtn.SetActive(false);
           
        }
        if (pressCount == 3)
        {
            Selectbtn.SetActive(false);

            pressCount = -1;
        } 

       
        // Reached only on the press that returns to colour 0, the one colour that can always be
        // selected.
        if (pressCount == 0)
        {
            Selectbtn.SetActive(true);
            Nextbtn.SetActive(true);
        }
      

    }

   
    //function to activate the scene 'Loading'
    public void animationactive()
    {

        // The scene is loaded by name, so a scene called Loading must be in the build settings.
        SceneManager.LoadScene("Loading");
    }



    //Function for the button 'select'
    public void select()
    {

        // Saves load = 1 and the chosen index. PlayerPrefs keeps both for the scene loaded next.
        PlayerPrefs.SetInt("load", 1);
            PlayerPrefs.SetInt("truckcolor", arraypos);

            // Index to flag: 0 red, 1 green, 2 yellow, 3 blue. Every branch then enables Truck2's
            // animator and loads Loading 1.5 seconds later.
            if (arraypos == 0)
            {
                PlayerPrefs.SetInt("redtruck", 1);
                Invoke("animationactive", 1.5f);
                Truck2.GetComponent<Animator>().enabled = true;
            }
            if (arraypos == 1)
            {
                PlayerPrefs.SetInt("greentruck", 1);
                Invoke("animationactive", 1.5f);
                Truck2.GetComponent<Animator>().enabled = true;
            }
            if (arraypos == 2)
            {
                PlayerPrefs.SetInt("yellowtruck", 1);
                Invoke("animationactive", 1.5f);
                Truck2.GetComponent<Animator>().enabled = true;
            }
           
            if (arraypos == 3)
            {
                PlayerPrefs.SetInt("bluetruck", 1);

                Invoke("animationactive", 1.5f);
                Truck2.GetComponent<Animator>().enabled = true;
            }



    }
    public void Backbtn()
    {
        SceneManager.LoadScene("levelselection");
        // This line is reached through the static Admanager.Instance, so an Admanager must already
        // exist from an earlier scene.
        Admanager.Instance.ShowAD();
    }



    /// <summary>
    /// Shows Select and hides LockButton and VideoADButton, which makes the colour on display
    /// selectable.
    /// </summary>
    public void SelectColor_CallBack()
    {
        Selectbtn.SetActive(true);
        LockButton.SetActive(false);
        VideoADButton.SetActive(false);
    }

}
