using UnityEngine;

public class EgliseMove : MonoBehaviour {

    public bool activated = false;
    public GameObject[] peoples;
    public GameObject[] peoplesPositionStart;
    public GameObject[] peoplesPositionMid;
    public GameObject[] peoplesPositionEnd;

    int x = 3;

    public float speed = 0.07f;

    FMOD.Studio.EventInstance sonFoule;

    // Use this for initialization
    void Start()
    {
        sonFoule = FMODUnity.RuntimeManager.CreateInstance("event:/Porte Eglise");
    }

    // Update is called once per frame
    void Update () {

        if(activated == true && x > 2)
        {
            x = 0;
        }

        if (x == 0)
        {
            x = 1;
            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionMid[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionMid[i].transform.position, speed);
                    x = 0;
                }
            }
            if (x == 1)
            {
                sonFoule.start();
            }

        }

        if (x == 1)
        {
            x = 2;
            for (int i = 0; i < peoples.Length; i++)
            {
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionEnd[i].transform.position) > 0.11f)
                {
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionEnd[i].transform.position, speed);
                    x = 1;
                }
            }

        }

        if (x == 2)
        {
            x = 3;
            for (int i = 0; i < peoples.Length; i++)
            {        
                if (Vector3.Distance(peoples[i].transform.position, peoplesPositionStart[i].transform.position) > 0.11f)
                {        
                    peoples[i].transform.position = Vector3.MoveTowards(peoples[i].transform.position, peoplesPositionStart[i].transform.position, speed);
                    x = 2;
                }
            }
            if (x == 3)
            {
                activated = false;
            }
        }

    }

    void OnDestroy()
    {
        sonFoule.release();
    }
}
