/*
 * Plays a timed sequence once activated is set. A 3.2 s countdown plays a sound near its end, then
 * guillotino slides to its end marker. Next, tete and cadavre appear while menestrel hides, and
 * tete drifts to peoplesPositionEnd as guillotino returns. A 2 s hold follows before everything
 * resets. stage tracks the current step, with 4 meaning idle, and timer is reused for both waits.
 */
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

    FMOD.Studio.EventInstance sonExecution;

    /// <summary>
    /// This flag makes the execution sound start once per run; it is cleared at each new run.
    /// </summary>
    bool sonExecutionCour = false;

    float timerBase = 3.2f;
    float timer = 3.2f;
    /// <summary>
    /// The component starts idle, so nothing plays before activation.
    /// </summary>
    int stage = 4;

    public float speed = 0.11f;

    // Use this for initialization
    void Start()
    {
        sonExecution = FMODUnity.RuntimeManager.CreateInstance("event:/Execution");

        menestrel.SetActive(false);
        cadavre.SetActive(false);
        tete.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

        // A run restarts only from idle. Since activated is cleared at the end of stage 2, a
        // trigger held through stage 3 starts the next run as soon as stage reaches 4.
        if (activated == true && stage > 3)
        {
            menestrel.SetActive(true);
            stage = 0;
            sonExecutionCour = false;
            timer = timerBase;
        }

        if (stage == 0)
        {
            timer -= Time.deltaTime;

            // With timerBase at 3.2, the sound starts when 0.8 s remain, which is 2.4 s after
            // activation.
            if (sonExecutionCour == false && timer < 0.8f)
            {
                sonExecutionCour = true;
                sonExecution.start();
            }

            if (timer <= 0)
            {
                stage = 1;
            }
        }

        if (stage == 1)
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

                stage = 2;
            }
        }

        if (stage == 2)
        {
            if (Vector3.Distance(tete.transform.position, peoplesPositionEnd.transform.position) > 0.11f)
            {
                // tete moves at half speed, 0.055 per frame with the default 0.11, so it takes
                // twice as many frames as guillotino for the same gap.
                tete.transform.position = Vector3.MoveTowards(tete.transform.position, peoplesPositionEnd.transform.position, speed/2);
                guillotino.transform.position = Vector3.MoveTowards(guillotino.transform.position, guillotinePositionStart.transform.position, speed);
            }
            else
            {

                stage = 3;
                // timer is reused as a 2 s hold. Guillotino keeps moving toward its start during
                // the hold, covering any gap left when tete arrived first.
                timer = 2;

                activated = false;
            }

        }

        if (stage == 3)
        {
            timer -= Time.deltaTime;
            guillotino.transform.position = Vector3.MoveTowards(guillotino.transform.position, guillotinePositionStart.transform.position, speed);
            if (timer <= 0)
            {
                // tete is put back at peoplesPositionStart before it is hidden, so each later run
                // starts its drift from there.
                tete.transform.position = peoplesPositionStart.transform.position;

                tete.SetActive(false);
                cadavre.SetActive(false);

                stage = 4;
            }
        }

    }

    void OnDestroy()
    {
        sonExecution.release();
    }
}
