/*
 * Zooms the camera in once the mouse wheel is scrolled forward. Each fixed step moves it 0.5 units
 * toward a set point until z passes -7.8.
 */
using UnityEngine;

public class MenuZoom : MonoBehaviour {



    public float position;
    public bool inzoomGo;
    public bool inzoomBack;

    // Start is called before the first frame update
    void Start() {
        position = 0;

    }

    void FixedUpdate() {


        if (Input.GetAxis("Mouse ScrollWheel") > 0.0f || inzoomGo == true) {
            // The flag keeps the move going on later fixed steps without further scrolling. It is
            // cleared, and position set to 1, once z exceeds -7.8.
            inzoomGo = true;
            inzoomBack = false;
            position = 0;
            if (position == 0) {
                if (transform.position.z < -7.80f) {
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(23.15f, 1.2f, -7.66f), 0.5f);
                }
                else if (transform.position.z > -7.8f) {
                    inzoomGo = false;
                    position = 1;
                }
            }
        }
    }

}
