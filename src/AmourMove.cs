/*
 * Moves homme between two marker objects each frame, following the activated flag that other code
 * sets: while true it heads for hommePositionEnd, while false back to hommePositionStart. It also
 * switches the RotateCharacters component on homme, so homme must carry one.
 */
using UnityEngine;

public class AmourMove : MonoBehaviour {

    public GameObject homme;
    public GameObject hommePositionStart;
    public GameObject hommePositionEnd;
    public bool activated = false;
    public float speed = 0.07f;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		if(activated == true)
        {
            // Movement stops within 0.11 of the target; at the default 0.07 per frame, a 0.15 gap
            // ends at 0.08.
            if (Vector3.Distance(homme.transform.position, hommePositionEnd.transform.position) > 0.11f)
            {
                homme.transform.position = Vector3.MoveTowards(homme.transform.position, hommePositionEnd.transform.position, speed); //On s'approche de la position assignee
            }
            if (GameObject.Find("Village_N05(Clone)"))
            {
                homme.GetComponent<RotateCharacters>().enabled = true;
            }
        }

        if (activated == false)
        {
            if (Vector3.Distance(homme.transform.position, hommePositionStart.transform.position) > 0.11f)
            {
                homme.transform.position = Vector3.MoveTowards(homme.transform.position, hommePositionStart.transform.position, speed);
            }
            // This runs on every inactive frame, even after homme is home, so rotation stays off
            // while inactive.
            homme.GetComponent<RotateCharacters>().enabled = false;
        }
    }
}
