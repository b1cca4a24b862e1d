/*
 * Runs a three-leg walk for the peoples group once activated is set: each person goes to its mid
 * marker, then its end marker, then back to its start marker. A door sound plays when the first
 * leg is complete. stage holds the current leg (0 to 2), with 3 meaning idle, and the component
 * clears activated itself when the group is home.
 */
using UnityEngine;

public class EgliseMove : MonoBehaviour {

    public bool activated = false;
    /// <summary>
    /// The three position arrays are matched to peoples by index, and each needs at least
    /// peoples.Length entries.
    /// </summary>
    public GameObject[] peoples;
    public GameObject[] peoplesPositionStart;
    public GameObject[] peoplesPositionMid;
    public GameObject[] peoplesPositionEnd;

    int stage = 3;

    public float speed = 0.07f;

    FMOD.Studio.EventInstance sonPorte;

    // Use this for initialization
    void Start()
    {
        sonPorte = FMODUnity.RuntimeManager.CreateInstance("event:/Porte Eglise");
    }

    // Update is called once per frame
    void Update () {

        // A run starts only from idle, so setting activated during a run has no effect until stage
        // is back to 3.
        if(activated == true && stage > 2)
        {
            stage = 0;
        }

        if (stage == 0)
        {
            // Stage is first assumed complete, and any person still more than 0.11 away sets it
            // back to 0. The stage blocks are sequential ifs, so a finished leg flows into the
            // next one in the same frame. With an empty peoples array, a whole run, door sound
            // included, ends in one frame.
            stage = 1;
            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionMid[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionMid[i].transform.position, speed);
                    stage = 0;
                }
            }
            if (stage == 1)
            {
                sonPorte.start();
            }

        }

        if (stage == 1)
        {
            stage = 2;
            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionEnd[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionEnd[i].transform.position, speed);
                    stage = 1;
                }
            }

        }

        if (stage == 2)
        {
            stage = 3;
            for (int i = 0; i < peoples.Length; i++)
            {        
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionStart[i].transform.position) > 0.11f)
                {        
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionStart[i].transform.position, speed);
                    stage = 2;
                }
            }
            if (stage == 3)
            {
                // If activated is set true again, as Panel does while E is held, the walk starts
                // over.
                activated = false;
            }
        }

    }

    void OnDestroy()
    {
        sonPorte.release();
    }
}
