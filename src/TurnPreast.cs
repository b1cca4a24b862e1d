/*
 * Turns the object about y by speed degrees per frame in one-second bursts separated by two-second
 * pauses, reversing direction after each burst. The first burst starts after 2.5 s: the 0.5 s
 * timer, then a 2 s pause.
 */
using UnityEngine;

public class TurnPreast : MonoBehaviour {

    float nbtimer;
    public float speed = -0.8f;
    float timePause = 2;
    float timer = 0.5f;

    // Use this for initialization
    void Start () {

        
	}
	
	// Update is called once per frame
	void Update () {

        timer = timer - Time.deltaTime;
        if (timer < 0 && timePause <= 0)
        {
            nbtimer += 1;

            speed = -speed;

            timePause = 2;


        }

        if (timer <= 0)
        {
            timePause = timePause - Time.deltaTime;
            if (timePause <= 0)
            {
                timer = 1f;
            }

        }
        if (timePause <= 0)
        {
            transform.Rotate(new Vector3(0, speed, 0));
        }


    }
}
