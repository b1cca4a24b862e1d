/*
 * Moves its object each frame at most speed units straight toward mid, then toward end, and
 * destroys it on arrival. A point counts as reached within 0.11 units, so the turn toward end may
 * come up to 0.11 short of mid. Steps ignore frame time.
 */
using UnityEngine;

public class PeoplewalkToPoint : MonoBehaviour {

    public GameObject spawn;
    public GameObject mid;
    public GameObject end;
    public float speed = 0.07f;
    bool midReached = false;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

        if (midReached == false)
        {
            if (Vector3.Distance(transform.position, mid.transform.position) > 0.11f)
            {
                transform.position = Vector3.MoveTowards(transform.position, mid.transform.position, speed);
            }
            else
            {
                midReached = true;
            }
        }
        else if (Vector3.Distance(transform.position, end.transform.position) > 0.11f)
        {
            transform.position = Vector3.MoveTowards(transform.position, end.transform.position, speed);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
