/*
 * Each frame, turns this object to face one of twenty-five checkpoint transforms. The integer
 * flags that pick the target are read from PlayerPrefs, one key per level and checkpoint. Start
 * clears one of those flags. Update first runs a separate level2 check, then an else-if chain in
 * which the first key equal to 1 wins. If several keys are 1 at once, the key tested earlier
 * decides the target.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {

	/// <summary>
	/// Checkpoint targets are assigned in the Inspector, and their numbers do not follow the key
	/// order: Target15 goes with level1, Target1 with level2, and Target16 onward with level6 and
	/// later levels.
	/// </summary>
	public Transform Target1;
	public Transform Target2;
	public Transform Target3;
	public Transform Target4;
	public Transform Target5;
	public Transform Target6;
	public Transform Target7;
	public Transform Target8;
	public Transform Target9;
	public Transform Target10;
	public Transform Target11;
	public Transform Target12;
	public Transform Target13;
	public Transform Target14;
	public Transform Target15;
        public Transform Target16;
        public Transform Target17;
        public Transform Target18;
        public Transform Target19;
        public Transform Target20;
        public Transform Target21;
        public Transform Target22;
        public Transform Target23;
        public Transform Target24;
        public Transform Target25;

        public GameObject cube;
   

    

    void Start() {
      
        // PlayerPrefs keeps values between runs, so this flag is reset on every scene start. That
        // stops a value left from an earlier session from selecting Target2 at once.
        PlayerPrefs.SetInt("point2 is disable", 0);
  

    }
 
	void Update () {

      // This check sits outside the chain below. It aims at Target1 when level2 is active, but any
      // key in the chain that is also 1 issues a later LookAt in the same frame, and that one
      // wins.
      if (PlayerPrefs.GetInt("level2 is active") == 1)
            {
            transform.LookAt(Target1);
      
        }

       // The chain is tested from top to bottom. For example, with level1 and level3 both at 1,
       // only Target15 is used. Keys that were never written read as 0. If no key is 1, the object
       // keeps the rotation it last had.
       if (PlayerPrefs.GetInt("level1 is active") == 1)
        {
            transform.LookAt(Target15);
        }
        else if (PlayerPrefs.GetInt("point2 is disable") == 1)
        {
            transform.LookAt(Target2);
        }
        else if (PlayerPrefs.GetInt("level3 is active") == 1)
        {
            transform.LookAt(Target3);
        }
        else if (PlayerPrefs.GetInt("level3 point2 is active") == 1)
        {
            transform.LookAt(Target4);
        }
        else if (PlayerPrefs.GetInt("level3 point3 is active") == 1)
        {
            transform.LookAt(Target5);
        }
        else if (PlayerPrefs.GetInt("level4 is active") == 1)
        {
            transform.LookAt(Target6);
        }
        else if (PlayerPrefs.GetInt("level4 point2 is active") == 1)
        {
            transform.LookAt(Target7);
        }
        else if (PlayerPrefs.GetInt("level4 point3 is active") == 1)
        {
            transform.LookAt(Target8);
        }
        else if (PlayerPrefs.GetInt("level4 point4 is active") == 1)
        {
            transform.LookAt(Target9);
        }
        else if (PlayerPrefs.GetInt("level5 is active") == 1)
        {
            transform.LookAt(Target10);
        }

        else if (PlayerPrefs.GetInt("level5 point2 is active") == 1)
        {
            transform.LookAt(Target11);
        }
        else if (PlayerPrefs.GetInt("level5 point3 is active") == 1)
        {
            transform.LookAt(Target12);
        }
        else if (PlayerPrefs.GetInt("level5 point4 is active") == 1)
        {
            transform.LookAt(Target13);
        }
        else if (PlayerPrefs.GetInt("level5 point5 is active") == 1)
        {
            transform.LookAt(Target14);
        }
        else if (PlayerPrefs.GetInt("level6 is active") == 1)
        {
            transform.LookAt(Target16);
        }
        else if (PlayerPrefs.GetInt("level6 point2 is active") == 1)
        {
            transform.LookAt(Target17);
        }
        else if (PlayerPrefs.GetInt("level6 point3 is active") == 1)
        {
            transform.LookAt(Target18);
        }
        else if (PlayerPrefs.GetInt("level7 is active") == 1)
        {
            transform.LookAt(Target19);
        }
        else if (PlayerPrefs.GetInt("level7 point2 is active") == 1)
        {
            transform.LookAt(Target20);
        }
        else if (PlayerPrefs.GetInt("level7 point3 is active") == 1)
        {
            transform.LookAt(Target21);
        }
        else if (PlayerPrefs.GetInt("level8 is active") == 1)
        {
            transform.LookAt(Target22);
        }
        else if (PlayerPrefs.GetInt("level8 point2 is active") == 1)
        {
            transform.LookAt(Target23);
        }
        else if (PlayerPrefs.GetInt("level8 point3 is active") == 1)
        {
            transform.LookAt(Target24);
        }

        else if (PlayerPrefs.GetInt("lastpoint") == 1)
        {
            // lastpoint has the lowest priority. It applies only when every earlier key in the
            // chain reads something other than 1.
            transform.LookAt(Target25);
        }



    }
}
