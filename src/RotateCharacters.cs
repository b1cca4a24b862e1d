/*
 * Gives the object a walking wobble and turns it to face its direction of travel, using
 * FixedUpdate. Each step rocks it around z by angle, with the sign of angle flipped on a timer. It
 * also turns 180 degrees around y whenever its x movement changes direction.
 */
using UnityEngine;

public class RotateCharacters : MonoBehaviour {

	// Use this for initialization
	void Start () {

        positionxprecedente = this.transform.position.x;
    }

    float positionxprecedente;
    float nbtimer;
    bool left = true;
    float angle = 0.5f;
    float timer = 0.15f;

    void FixedUpdate()
    {
        timer = timer - Time.deltaTime;
        if (timer < 0)
        {
            nbtimer += 1;
            timer = 0.15f;

            angle = -angle;

            // This is always true after the increment, so after the first 0.15 s the flip happens
            // every 0.3 s. With a 0.02 s fixed step, that is 15 steps of 0.5 degrees, a 7.5 degree
            // swing.
            if (nbtimer > 0)
            {
                nbtimer = 1;
                timer = 0.3f;

            }

        }

        // left tracks the facing: rising x while left turns the object, and falling x while not
        // left turns it back. An unchanged x leaves it alone.
        if (positionxprecedente - this.transform.position.x < 0 && left == true)
        {
            this.transform.Rotate(new Vector3(0, 180, 0));
            left = !left;
        }

        if (positionxprecedente - this.transform.position.x > 0 && left == false)
        {
            this.transform.Rotate(new Vector3(0, 180, 0));
            left = !left;
        }

        positionxprecedente = this.transform.position.x;
        this.transform.Rotate(new Vector3(0, 0, angle));

    }
}
