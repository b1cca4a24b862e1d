/*
 * Plays a guillotine drop when it is clicked. A left click on layer 10 starts a sound and a
 * 2.5-second timer, but only if the GuillotineMove component on the same object is not activated.
 * The blade then waits, drops toward the end marker, and slowly returns to the start marker.
 */
using UnityEngine;

public class InteractWithGuillotine : MonoBehaviour
{
    [SerializeField] private GameObject guillotine;
    [SerializeField] private GameObject guillotinePositionEnd;
    [SerializeField] private GameObject guillotinePositionStart;

    private float timerBase = 2.5f;
    private float timer;
    private float step = .5f;
    private float stepBase = .5f;
    int layerMask;
    private FMOD.Studio.EventInstance sonGuillotine; // va stocker l'événement à jouer

    // Start is called before the first frame update
    void Start()
    {
        sonGuillotine = FMODUnity.RuntimeManager.CreateInstance("event:/GuillotineInteract");
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        layerMask = 1 << 10;
        RaycastHit hit;
        // Clicks are ignored while a drop is running, because timer is only exactly 0 after the
        // else branch resets it.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask) && Input.GetMouseButtonDown(0) && timer == 0 && GetComponent<GuillotineMove>().activated == false)
        {
            sonGuillotine.start();
            timer = timerBase;

        }

        if (timer > 0)
        {
            timer -= Time.deltaTime;
            if (timer <= timerBase)
            {
                step = 0;
            }
            // For the first second nothing moves. Between 1.5 and 1 s the blade moves 0.25 units
            // per frame toward the end marker, then 0.0625 units per frame back. MoveTowards never
            // overshoots its target.
            if (timer <= 1.5f && timer > 1f)
            {
                step = stepBase / 2;
                guillotine.transform.position = Vector3.MoveTowards(guillotine.transform.position, guillotinePositionEnd.transform.position, step);

            }

            if (timer <= 1f)
            {
                step = stepBase / 8;
                guillotine.transform.position = Vector3.MoveTowards(guillotine.transform.position, guillotinePositionStart.transform.position, step);
            }
        }
        else
        {
            timer = 0;
        }

    }

    void OnDestroy()
    {
        sonGuillotine.release();
    }
}
