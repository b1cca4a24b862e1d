/*
 * Walks the object to PretrePos1, then to PretrePos2, at 3 units per second, and then stops. state
 * is the leg index, and any value past 1 leaves the object still.
 */
using System.Collections.Generic;
using UnityEngine;


public class preastStay : MonoBehaviour {

    int state = 0;
    public List<GameObject> toGo = new List<GameObject>();
    float speed = 3;

    // Use this for initialization
    void Start () {
        // These are appended after any entries already in the serialized list, so toGo[0] and
        // toGo[1] are these two objects only when the list starts empty. Both objects must exist
        // when Start runs.
        toGo.Add(GameObject.Find("PretrePos1"));
        toGo.Add(GameObject.Find("PretrePos2"));



    }
	
	// Update is called once per frame
	void Update () {
        switch (state){

            case 0:
                gameObject.transform.position = Vector3.MoveTowards(transform.position, toGo[0].transform.position, speed * Time.deltaTime);

                // An exact comparison works here because MoveTowards lands exactly on the target
                // once it is within one step.
                if(gameObject.transform.position == toGo[0].transform.position)
                {
                    state = state + 1;
                }
                break;

            case 1:
                gameObject.transform.position = Vector3.MoveTowards(transform.position, toGo[1].transform.position, speed * Time.deltaTime);

                if (gameObject.transform.position == toGo[1].transform.position)
                {
                    state = state + 1;
                }
                break;
        }
    }
}
