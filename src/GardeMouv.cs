/*
 * Patrols homme through the hommePositionEnd markers in order while activated, with x as the
 * marker it is heading for. Once deactivated, it completes the round, still advancing x, and heads
 * for hommePositionStart only after x returns to 0.
 */
using UnityEngine;

public class GardeMouv : MonoBehaviour
{

    public GameObject homme;
    public GameObject hommePositionStart;
    public GameObject[] hommePositionEnd;
    public int x;
    public bool activated = false;
    public float speed = 0.07f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (activated == true)
        {
            // hommePositionEnd must hold at least one marker while the patrol is active, because x
            // is used as an index unchecked.
            if (Vector3.Distance(homme.transform.position, hommePositionEnd[x].transform.position) > 0.11f)
            {
                homme.transform.position = Vector3.MoveTowards(homme.transform.position, hommePositionEnd[x].transform.position, speed);
            }
            else
            {
                x = x + 1;

                // This wraps the patrol. With a single marker, x flips to 1 and straight back to
                // 0, so homme stays near that marker.
                if (x >= hommePositionEnd.Length)
                {
                    x = 0;
                }
            }
        }

        if (activated == false)
        {
            // The x == 0 branch goes straight to the start without visiting marker 0. For x of 2
            // with 4 markers, homme first walks to markers 2 and 3. The arrival frame only
            // advances x.
            if (x == 0)
            {
                if (Vector3.Distance(homme.transform.position, hommePositionStart.transform.position) > 0.11f)
                {
                    homme.transform.position = Vector3.MoveTowards(homme.transform.position, hommePositionStart.transform.position, speed);
                }
            }
            else if (Vector3.Distance(homme.transform.position, hommePositionEnd[x].transform.position) > 0.11f)
            {
                homme.transform.position = Vector3.MoveTowards(homme.transform.position, hommePositionEnd[x].transform.position, speed);
            }
            else
            {

                x = x + 1;

                if (x >= hommePositionEnd.Length)
                {
                    x = 0;
                }

            }
        }
    }
}
