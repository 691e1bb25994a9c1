using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks a character around a loop of waypoints over the active terrain. The order is start,
/// target2, target3, target4, back to start, then target2 again. Each frame it snaps to the terrain
/// height, then turns and moves toward the current target while playing "Walk". Within 3 units it
/// plays "Idle" and starts a coroutine that, after a short wait, sets number to choose the next
/// target. starttar covers only the first leg; after that, number alone picks the target.
/// </summary>
public class waypointstraffic : MonoBehaviour {

   
    public Transform starttarget;
    public Transform target2;
    public Transform target3;
    public Transform target4;

    /// <summary>
    /// Overwritten with this object's own transform in Start, so a value assigned in the Inspector
    /// is ignored.
    /// </summary>
    public Transform myTransform;
    
    /// <summary>
    /// Units per second moved along the current facing.
    /// </summary>
    public float moveSpeed = 3.0f;
    public Transform player;
    
    /// <summary>
    /// Slerp rate per second; at 60 frames per second, 3 × 0.0167 turns about 5% of the remaining
    /// angle each frame.
    /// </summary>
    float rotationSpeed = 3.0f;
    bool starttar= true;
    /// <summary>
    /// Holds the distance to whichever target the current branch is checking; it is recomputed in
    /// each branch.
    /// </summary>
    float distance;
    string transformname = string.Empty;
    bool animstate = true;
    /// <summary>
    /// Waypoint stage: 0 until the first arrival, then 1 to 4 as set by the Wait coroutines; 1
    /// walks to target2, 2 to target3, 3 to target4 and 4 to the start.
    /// </summary>
    float number;
    public AudioClip deathsound;
    /// <summary>
    /// Gates all movement; Start sets it to false.
    /// </summary>
    bool death;



    public void Start()
    {
        death = false;
        animstate = true;
        myTransform = transform;
        transformname = myTransform.name;
    }
    public void Update()
    {
        Vector3 pos = myTransform.position;

        // Snaps Y to Terrain.activeTerrain every frame, which throws when no terrain is active;
        // SampleHeight is measured from the terrain's own position, so it matches world height
        // only when the terrain sits at y 0.
        myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos), pos.z);


        if (death == false)
        {
            if (starttar == true)
            {
                distance = (starttarget.position - myTransform.position).magnitude;

                // A distance of exactly 3 matches neither branch, so nothing happens on that
                // frame.
                if (distance > 3)
                {
                    myTransform.GetComponent<Animation>().Play("Walk");
                    Vector3 direction = starttarget.position - myTransform.position;
                    // Zeroing y keeps the turn horizontal, so the character never tilts toward a
                    // target above or below it.
                    direction.y = 0;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    // Moves along the current facing rather than straight at the target, so the
                    // path curves in while the Slerp turn catches up.
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 3)
                {
                    myTransform.GetComponent<Animation>().Play("Idle");
                    // Setting starttar false makes this branch run once; later returns to the
                    // start are handled by number 4.
                    starttar = false;
                    // After one second number becomes 1, which makes the character head for
                    // target2.
                    StartCoroutine(Waitone(1f));
                }
            }
            if (number == 1)
            {
                distance = (target2.position - myTransform.position).magnitude;

                if (distance > 3)
                {
                    myTransform.GetComponent<Animation>().Play("Walk");
                    Vector3 direction = target2.position - myTransform.position;
                    direction.y = 0;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                }
                // The ifs are not chained, so until Waittwo finishes this runs every frame in
                // range and may leave several coroutines pending; each one only sets number to 2.
                if (distance < 3)
                {
                    myTransform.GetComponent<Animation>().Play("Idle");
                   
                    // Pauses are 1 s at the start, 0.5 s at target2, 1 s at target3 and 0.5 s at
                    // target4.
                    StartCoroutine(Waittwo(.5f));
                }
            }
            if (number == 2)
            {
                distance = (target3.position - myTransform.position).magnitude;

                if (distance > 3)
                {
                    myTransform.GetComponent<Animation>().Play("Walk");
                    Vector3 direction = target3.position - myTransform.position;
                    direction.y = 0;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 3)
                {
                    myTransform.GetComponent<Animation>().Play("Idle");
                  
                    StartCoroutine(Waitthree(1f));
                }
            }
            if (number == 3)
            {
                distance = (target4.position - myTransform.position).magnitude;

                if (distance > 3)
                {
                    myTransform.GetComponent<Animation>().Play("Walk");
                    Vector3 direction = target4.position - myTransform.position;
                    direction.y = 0;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 3)
                {
                    myTransform.GetComponent<Animation>().Play("Idle");
                   
                    StartCoroutine(Waitfour(.5f));
                }
            }
            if (number == 4)
            {
                // number 4 heads back to starttarget, and Waitone then restarts the loop at
                // target2 without touching starttar.
                distance = (starttarget.position - myTransform.position).magnitude;

                if (distance > 3)
                {
                    myTransform.GetComponent<Animation>().Play("Walk");
                    Vector3 direction = starttarget.position - myTransform.position;
                    direction.y = 0;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 3)
                {
                    myTransform.GetComponent<Animation>().Play("Idle");
                    
                    StartCoroutine(Waitone(1f));
                }
            }
        }
        

    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so these waits stretch or halt with Time.timeScale.
    /// </summary>
    IEnumerator Waitone(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        number = 1;
    }
    IEnumerator Waittwo(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        number = 2;
    }
    IEnumerator Waitthree(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        number = 3;
    }
    IEnumerator Waitfour(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        number = 4;
    }
}
