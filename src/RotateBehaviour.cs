/*
 * Spins the object by RotationAmount degrees per second on each axis, scaled by deltaTime so the
 * speed does not depend on frame rate.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

	public Vector3 RotationAmount;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
