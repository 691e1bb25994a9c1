/*
 * Start and Update are both empty, so attaching this component changes nothing at run time.
 */
using UnityEngine;

public class Shisss : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
