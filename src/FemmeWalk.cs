/*
 * Destroys its object once it comes within 1 of the finish x read from the PeopleAleaWalk on the
 * same object. When finish is below 25, the object is expected to approach from higher x.
 */
using UnityEngine;

public class FemmeWalk : MonoBehaviour {

    // Use this for initialization
    void Start () {

        
    }
	
	// Update is called once per frame
	void Update () {

        if (GetComponent<PeopleAleaWalk>().finish < 25)
        {
            if (transform.position.x < GetComponent<PeopleAleaWalk>().finish + 1)
            {
                Destroy(this.gameObject);   
            }
            
        }
        else if (transform.position.x > GetComponent<PeopleAleaWalk>().finish - 1)
        {
            Destroy(this.gameObject);
        }

    }
}
