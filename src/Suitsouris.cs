using UnityEngine;

public class Suitsouris : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        Vector3 mousePosition = Input.mousePosition;
        mousePosition.z = -0.8f;

        mousePosition = Camera.allCameras[1].ScreenToWorldPoint(mousePosition);
        transform.position = new Vector3(Mathf.Abs(mousePosition.x), mousePosition.y, transform.position.z);

    }
}
