/*
 * Moves this object toward a chosen destination each frame and swaps materials on abc. Move either
 * advances the destination index and picks a material by an offset, or wraps the index to 0 and
 * teleports back to the start position. Update then glides toward the destination and stops within
 * 0.1 units. Pressing U copies the next material in turn.
 */
using UnityEngine;

public class movetowards : MonoBehaviour
{
    public Transform[] destinations;
    public int arrayindex = 0;
    int num = 0;
    public bool move = false;
    public float speed = 0;
	int maxmaterials;
	int arraypos;
	public GameObject abc;
	public Vector3 playerpos;
	public GameObject truck2;

	public Vector3 speedrot = Vector3.right * 50;
	public Material[] Mymaterials = new Material[4];

    // Use this for initialization
    void Start()
    {
		// Highest valid index; the U key wraps arraypos to 0 after reaching it.
		maxmaterials = Mymaterials.Length - 1;
		playerpos = this.transform.position;

    }

    // Update is called once per frame
    void Update()
    {

        if (move)
        {

			transform.position = Vector3.MoveTowards(transform.position, destinations[arrayindex].position, speed * Time.deltaTime);
         
        }

        foreach (var destination in destinations)
        {

            // Only the current destination can stop movement; passing near any other destination
            // has no effect.
            if ((Vector3.Distance(transform.position, destination.position) <= 0.1) && (destination == destinations[arrayindex]))
            {

                move = false;
            }
        }

		if (Input.GetKeyDown(KeyCode.U))
		{

			abc.GetComponent<Renderer> ().materials [0].CopyPropertiesFromMaterial (Mymaterials [arraypos]);
			abc.GetComponent<Renderer> ().materials [1].CopyPropertiesFromMaterial (Mymaterials [arraypos]);
			if(arraypos == maxmaterials)
			{

				arraypos = 0;

			}
			else 
			{

				arraypos++;

			}

		}

    }

	public void Move(int x)
    {
		if (arrayindex != destinations.Length - 1) {
			arrayindex++;
			// Wraps modulo 4 whatever the array length: with arraypos 3 and x 2 the result is 1,
			// so Mymaterials needs at least four entries.
			arraypos = (arraypos +x) % 4;
			abc.GetComponent<Renderer> ().materials [0].CopyPropertiesFromMaterial (Mymaterials [arraypos]);
			abc.GetComponent<Renderer> ().materials [1].CopyPropertiesFromMaterial (Mymaterials [arraypos]);
		
			truck2.SetActive (false);
         
		  
            print(arrayindex);
     
        }
        else
        {
            
            // At the last destination the index wraps to 0 instead of advancing, and the block
            // below restores the start position.
            arrayindex = 0;
        }

        move = true;
		print (arrayindex + "in else");

		if (arrayindex == 0) {
			truck2.SetActive (false);
			this.transform.position = playerpos;

			print (arrayindex + "truck active");
		}
    }

}
