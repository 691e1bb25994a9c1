using UnityEngine;
using UnityEngine.UI;

public class xianchuang2 : MonoBehaviour {

    public Button button;
    // Use this for initialization
    void Start()
    {

        button.onClick.AddListener(() =>
        {

            VIPbuy.Instance.CheshenpifuYes();

        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
