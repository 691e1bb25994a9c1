/*
 * Turns this object each frame to face the rendering camera, using the object's own height for the
 * look point so it turns only around its vertical axis.
 */
using UnityEngine;

	public class LookAtCameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.current == null) {
			return;
		}
		transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
	}
}
