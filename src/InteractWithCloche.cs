/*
 * Rings a bell when it is clicked. A left click whose mouse ray hits layer 9 starts an FMOD sound
 * and a two-second timer. While the timer runs, the bell object swings back and forth around a
 * pivot point.
 */
using UnityEngine;

public class InteractWithCloche : MonoBehaviour
{
    [SerializeField] private GameObject cloche;
    [SerializeField] private GameObject point;
    private float timerBase = 2f;
    private float timer;
    private float angle = 2f;
    int layerMask;
    private FMOD.Studio.EventInstance sonCloche; // va stocker l'événement à jouer

    // Start is called before the first frame update
    void Start()
    {
        sonCloche = FMODUnity.RuntimeManager.CreateInstance("event:/ClocheInteract"); 
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        layerMask = 1 << 9;
        RaycastHit hit;
        // A new ring is accepted only while timer is exactly 0, which the else branch below sets
        // once the countdown runs out.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask) && Input.GetMouseButtonDown(0) && timer == 0)
        {
            sonCloche.start();
            timer = timerBase;

        }

        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // The angle is in degrees per frame: +2 until 1.5 s remain, -2 until 0.5 s remain,
            // then +2 again. At a steady 60 fps that is +60, -120 and +60 degrees, which returns
            // the bell to rest.
            if (timer <= 1.5f)
            {
                if (angle > 0)
                {
                    angle = -angle;

                }
            }
            if (timer <= 0.5f)
            {
                if (angle < 0)
                {
                    angle = -angle;
                }
            }

            cloche.transform.RotateAround(point.transform.position, new Vector3(-1, 0, 1), angle);
        }
        else
        {
            timer = 0;
        }

    }

    void OnDestroy()
    {
        sonCloche.release();
    }
}
