/*
 * Waits two seconds after the scene starts, then loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Jump : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Invoke looks JumpScene up by its string name, so renaming the method stops the load with
        // no compile error.
        Invoke("JumpScene", 2);
    }
    // Update is called once per frame
    void Update () {
		
	}

    public void JumpScene()
    {
        SceneManager.LoadScene(1);
    }
}
