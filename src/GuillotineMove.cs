using UnityEngine;

public class GuillotineMove : MonoBehaviour
{

    public bool activated = false;
    public GameObject peoplesPositionStart;
    public GameObject peoplesPositionEnd;

    public GameObject menestrel;
    public GameObject cadavre;
    public GameObject tete;

    public GameObject guillotino;
    public GameObject guillotinePositionStart;
    public GameObject guillotinePositionEnd;

    FMOD.Studio.EventInstance sonMenestrel;

    bool active = false;

    float timerBase = 3.2f;
    float timer = 3.2f;
    int x = 4;

    public float speed = 0.11f;

    // Use this for initialization
    void Start()
    {
        sonMenestrel = FMODUnity.RuntimeManager.CreateInstance("event:/Execution");

        menestrel.SetActive(false);
        cadavre.SetActive(false);
        tete.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

        if (activated == true && x > 3)
        {
            menestrel.SetActive(true);
            x = 0;
            active = false;
            timer = timerBase;
        }

        if (x == 0)
        {
            timer -= Time.deltaTime;

            if (active == false && timer < 0.8f)
            {
                active = true;
                sonMenestrel.start();
            }

            if (timer <= 0)
            {
                x = 1;
            }
        }

        if (x == 1)
        {
            if (Vector3.Distance(guillotino.transform.position, guillotinePositionEnd.transform.position) > 0.11f)
            {
                guillotino.transform.position = Vector3.MoveTowards(guillotino.transform.position, guillotinePositionEnd.transform.position, speed);
            }
            else
            {
                tete.SetActive(true);
                cadavre.SetActive(true);
                menestrel.SetActive(false);

                x = 2;
            }
        }

        if (x == 2)
        {
            if (Vector3.Distance(tete.transform.position, peoplesPositionEnd.transform.position) > 0.11f)
            {
                tete.transform.position = Vector3.MoveTowards(tete.transform.position, peoplesPositionEnd.transform.position, speed/2);
                guillotino.transform.position = Vector3.MoveTowards(guillotino.transform.position, guillotinePositionStart.transform.position, speed);
            }
            else
            {

                x = 3;
                timer = 2;

                activated = false;
            }

        }

        if (x == 3)
        {
            timer -= Time.deltaTime;
            guillotino.transform.position = Vector3.MoveTowards(guillotino.transform.position, guillotinePositionStart.transform.position, speed);
            if (timer <= 0)
            {
                tete.transform.position = peoplesPositionStart.transform.position;

                tete.SetActive(false);
                cadavre.SetActive(false);

                x = 4;
            }
        }

    }

    void OnDestroy()
    {
        sonMenestrel.release();
    }
}
