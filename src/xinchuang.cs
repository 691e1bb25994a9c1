using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// On Start, registers a listener so a click on button calls VIPbuy.Instance.Yes; the other Unity
/// message methods do nothing.
/// </summary>
public class xinchuang : MonoBehaviour {

    public Button button;
    void Awake()
    {

    }
    // Use this for initialization
    void Start () {
        button.onClick.AddListener(() =>
        {

            // VIPbuy.Instance is read when the button is clicked, not in Start, so it only needs
            // to exist by then.
            VIPbuy.Instance.Yes();

        });


    }
    void OnEnable()
    {
    }

    void FixedUpdate()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void LateUpdate()
    {
    }

    void OnDisable()
    {
    }
    void OnDestroy()
    {
    }

}
