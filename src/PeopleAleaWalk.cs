/*
 * Repeats a pass along x: after a wait, it slides the object toward lower x by speed each frame.
 * On crossing finish, the object jumps back to its starting x and waits again. time_Spawn counts
 * up to timer between passes.
 */
using UnityEngine;

public class PeopleAleaWalk : MonoBehaviour {

    float startPositionX;
    bool avant = false;

    /// <summary>
    /// time_Spawn starts at 20 against a timer of 30, so the first pass begins after 10 s instead
    /// of 30.
    /// </summary>
    float time_Spawn = 20;

    public float timer = 30;
    public float speed = 0.1f;

    public float finish = 5;

    // Use this for initialization
    void Start () {
        startPositionX = transform.position.x;

        // avant records which side of finish the object started on, and that choice selects the
        // crossing test below.
        if (startPositionX < finish)
        {
            avant = true;
        }

    }
	
	// Update is called once per frame
	void Update () {

            time_Spawn += Time.deltaTime;

            if (time_Spawn >= timer)
            {

                transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
                if (avant)
                {
                    if (transform.position.x > finish)
                    {

                        time_Spawn = 0;
                        transform.position = new Vector3(startPositionX, transform.position.y, transform.position.z);

                    }
                }
                else
                {
                    // Example: with start x 10, finish 5 and speed 0.1, the object passes 5 about
                    // 50 frames after the wait. It then returns to 10 and waits 30 s.
                    if (transform.position.x < finish)
                    {
                        time_Spawn = 0;
                        transform.position = new Vector3(startPositionX, transform.position.y, transform.position.z);

                    }
                }

            }
        


    }
}
