/*
 * Button handler that shows or hides Gift_Begin_obj according to the static strings loadingbar.Hei
 * and loadingbar.Shang.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class OnClick : MonoBehaviour {
    public GameObject Gift_Begin_obj;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnBtnClick()
    {
        // Hei "0" hides the object, and Hei "2" together with Shang "1" shows it. Any other
        // combination leaves it as it was.
        if (loadingbar.Hei == "0") {
            Gift_Begin_obj.SetActive(false);
        } else if (loadingbar.Hei == "2" && loadingbar.Shang == "1") {
            Gift_Begin_obj.SetActive(true);

         }
    }
    
}
