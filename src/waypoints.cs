/*
 * Drives a car that follows waypoints: each frame it turns toward target[waypoint] and sets its
 * rigidbody's forward velocity, or sets it to zero while isMov is false. Trigger entries stop it
 * for six seconds on Player or Traffic contacts, and for four seconds after a Player leaves;
 * movecars resumes it. Reaching the current waypoint trigger advances and wraps the index and
 * activates the next target. It also switches a fixed set of car objects on or off for the level
 * in "levels", if levelselect set that level's "cars" flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class waypoints : MonoBehaviour
{

	/// <summary>
	/// Waypoints in visiting order; each needs a trigger collider so OnTriggerEnter sees it. With
	/// the default waypoint of 5, the array needs at least six entries.
	/// </summary>
	public Transform[] target;
	public Transform[] Wheelmesh;
	public float speed = 2f;
	public int waypoint = 5;
	public float brake;
	public Quaternion rotation;
	public Transform temp;
	RaycastHit hit;
	public Vector3 fwd;
	public Transform[] wheelCollders;
	private bool isMov ;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car7;
	public GameObject car8;
	public GameObject car9;
	public GameObject car10;
	public GameObject car11;
	bool stop = true;




	void Start()
	{
		isMov = true;
	}

	void OnDrawGizmos()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// temp is refreshed every frame, so a waypoint advanced in a trigger retargets the
		// steering on the next Update.
		temp = target [waypoint];
		if (isMov) {
			
			move (true);
		} 
		else {
			
			move (false);
		}
	}

	void OnTriggerEnter(Collider c)
	{
		// A Traffic contact always schedules movecars six seconds later; several invokes can be
		// pending at once, and each one sets isMov to true.
		if (c.gameObject.tag == "Traffic") {
			Invoke ("movecars", 6f);

		}
		// All eight blocks test the same waypoint, but only the one whose "levels" value matches
		// and whose "levelN cars" flag is 1 acts. Its increment moves the target, so later blocks
		// no longer match. For example, with levels 2, block two shows car3 to car5 and moves
		// waypoint from 5 to 6. Without a matching pair the waypoint never advances.
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 1 && PlayerPrefs.GetInt("level1 cars") ==1){
				car1.SetActive (true);
				car2.SetActive (true);
				car3.SetActive (false);
				car4.SetActive (false);
				car5.SetActive (false);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				// Wraps to the first waypoint after the last; with target.Length 8, index 7 goes
				// to 0.
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player" || c.gameObject.tag == "Traffic") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 2 && PlayerPrefs.GetInt("level2 cars") ==1){
				car1.SetActive (false);
				car2.SetActive (false);
				car3.SetActive (true);
				car4.SetActive (true);
				car5.SetActive (true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (false);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}

		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}

		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 3 && PlayerPrefs.GetInt("level3 cars") ==1){
				
				car1.SetActive (true);
				car2.SetActive (false);
				car3.SetActive (false);
				car4.SetActive (false);
				car5.SetActive (false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 4 && PlayerPrefs.GetInt("level4 cars") ==1){
				car1.SetActive (false);
				car2.SetActive (true);
				car3.SetActive (true);
				car4.SetActive (true);
				car5.SetActive (false);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 5 && PlayerPrefs.GetInt("level5 cars") ==1){
				car1.SetActive (true);
				car2.SetActive (false);
				car3.SetActive (true);
				car4.SetActive (false);
				car5.SetActive (false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (true);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player" || c.gameObject.tag == "Traffic") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 6 && PlayerPrefs.GetInt("level6 cars") ==1){
				car1.SetActive (false);
				car2.SetActive (true);
				car3.SetActive (true);
				car4.SetActive (true);
				car5.SetActive (false);
				car7.SetActive (true);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (false);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 7 && PlayerPrefs.GetInt("level7 cars") ==1){
				car1.SetActive (true);
				car2.SetActive (false);
				car3.SetActive (false);
				car4.SetActive (true);
				car5.SetActive (true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (true);
				car11.SetActive (true);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
		if (c.gameObject == target[waypoint].gameObject) {
			if(PlayerPrefs.GetInt("levels") == 8 && PlayerPrefs.GetInt("level8 cars") ==1){
				car1.SetActive (false);
				car2.SetActive (true);
				car3.SetActive (true);
				car4.SetActive (true);
				car5.SetActive (true);
				car7.SetActive (false);
				car8.SetActive (false);
				car9.SetActive (false);
				car10.SetActive (true);
				car11.SetActive (false);
				waypoint ++;
				if (waypoint == target.Length) {
					waypoint = 0;
				}
				target [waypoint].gameObject.SetActive (true);
			}
		}
		else if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 6f);
		}
	}
	public void movecars(){
		isMov = true;
	}
	/// <summary>
	/// A pending six-second call from the matching enter can resume the car before this four-second
	/// one fires.
	/// </summary>
	void OnTriggerExit(Collider c)
	{
		if (c.gameObject.tag == "Player") {
			isMov = false;
			Invoke ("movecars", 4f);
		} 
	}
	void move(bool move)
	{
			if (move) {
			
			// Slerp with factor deltaTime*2 covers about 3% of the remaining angle per frame at 60
			// fps.
			rotation = Quaternion.LookRotation (temp.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2);
			// Velocity is replaced outright each frame, including its vertical part, so gravity's
			// effect does not build up across frames.
			transform.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * speed);
			for (int i = 0; i < Wheelmesh.Length; i++) {
				
				wheelRotate (Wheelmesh [i]);
			}
		}
		else {
			transform.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 0);
		}
	}
	public void wheelRotate(Transform wheel)	
	{
		
		// Turns by a fixed -10 degrees per frame about local X, regardless of speed or frame time.
		wheel.transform.Rotate (-10, 0, 0);
	}
}
