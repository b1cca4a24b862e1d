/*
 * Moves a menestrel and the peoples crowd between two sets of markers based on activated: while
 * true they walk to the Start markers, while false to the End markers. The menestrel's sound
 * starts when it arrives at its start marker, and the crowd's sound starts once any person
 * arrives. Both sounds stop immediately when the group leaves. sonMenestrelCour and sonFouleCour
 * record whether each sound was started, so each start or stop happens once per change instead of
 * every frame.
 */
using UnityEngine;

public class MenestrelMove : MonoBehaviour {

    public bool activated = false;
    public GameObject[] peoples;
    public GameObject[] peoplesPositionStart;
    public GameObject[] peoplesPositionEnd;

    public GameObject menestrel;
    public GameObject menestrelPositionStart;
    public GameObject menestrelPositionEnd;

    bool sonMenestrelCour = false;
    bool sonFouleCour = false;

    /// <summary>
    /// Both instances are created in Start and released in OnDestroy. sonMenestrel is also replaced
    /// by a new instance each time the menestrel arrives.
    /// </summary>
    FMOD.Studio.EventInstance sonFoule;
    FMOD.Studio.EventInstance sonMenestrel;

    public float speed = 0.07f;

    // Use this for initialization
    void Start () {

        sonFoule = FMODUnity.RuntimeManager.CreateInstance("event:/Applaudissement");
        sonMenestrel = FMODUnity.RuntimeManager.CreateInstance("event:/Menestrel01");

    }
	
	// Update is called once per frame
	void Update () {
        if (activated == false)
        {
            if (Vector3.Distance(menestrel.transform.position, menestrelPositionEnd.transform.position) > 0.11f)
            {
                menestrel.transform.position = Vector3.MoveTowards(menestrel.transform.position, menestrelPositionEnd.transform.position, speed); //On s'approche de la position assignee

                // Stopping depends on movement: the menestrel's sound stops only on a frame when
                // it is still more than 0.11 from its end marker.
                if (sonMenestrelCour == true)
                {
                    sonMenestrelCour = false;
                    sonMenestrel.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
                }
            }

            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionEnd[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionEnd[i].transform.position, speed); 

                    // The first person still moving stops the crowd sound, and the cleared flag
                    // makes the rest skip this step.
                    if (sonFouleCour == true)
                    {
                        sonFouleCour = false;
                        sonFoule.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
                    }
                }
            }
        }

        if (activated == true)
        {
            if (Vector3.Distance(menestrel.transform.position, menestrelPositionStart.transform.position) > 0.11f)
            {
                menestrel.transform.position = Vector3.MoveTowards(menestrel.transform.position, menestrelPositionStart.transform.position, speed);
            }
            else 
            {
                if (sonMenestrelCour == false)
                {
                    sonMenestrel.release();
                    // Random.Range with int arguments excludes the upper bound, so the suffix is 1
                    // to 5 and the path is one of Menestrel01 to Menestrel05. The previous
                    // instance is released first so only the current one is kept.
                    sonMenestrel = FMODUnity.RuntimeManager.CreateInstance("event:/Menestrel0" + Random.Range(1,6));
                    sonMenestrel.start();
                    sonMenestrelCour = true;
                }
            }

            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionStart[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionStart[i].transform.position, speed);
                }
                else if (sonFouleCour == false)
                {
                    sonFoule.start();
                    sonFouleCour = true;
                }
                
            }

        }

    }

    void OnDestroy () {
        // release frees each instance once it has stopped, so stopping with fade-out first lets
        // both sounds end before they are freed.
        sonMenestrel.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        sonFoule.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        sonMenestrel.release();
        sonFoule.release();
    }
}
