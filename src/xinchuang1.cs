using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// Keeps a single instance alive across scene loads through a static field and makes its button
/// call VIPbuy.Instance.GuankaYes.
/// </summary>
public class xinchuang1 : MonoBehaviour {

    public static xinchuang1 Instance;
    public Button button;
    public Button SP;
	// Use this for initialization
	void Start () {
        if (Instance == null)
        {
            Instance = this;
            // DontDestroyOnLoad given the component keeps its whole GameObject across scene loads.
            DontDestroyOnLoad(this);
        }

        else
        {
            // Destroy takes effect at the end of the frame, and Start carries on, so a duplicate's
            // button still receives the listener until then.
            Destroy(gameObject);
        }


        button.onClick.AddListener(() =>
        {

            VIPbuy.Instance.GuankaYes();

        });
        

    }
	
	// Update is called once per frame
	void Update () {
        
   

    }
}
