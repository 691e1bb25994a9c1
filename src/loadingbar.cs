/*
 * The script of the Loading scene: on Start it loads the level scene, build index 6. Its statics are
 * read by the other scenes: Hei and Shang are the activity's ad switches (nothing in the game sets
 * them, so they stay null), and i is MainMenuScript's index into its promotion images.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingbar : MonoBehaviour {

    public static string Hei;
    public static string Shang;
    public static int i;

    void Start()
    {
        SceneManager.LoadScene(6);
    }
}
