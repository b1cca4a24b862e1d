using UnityEngine;

public class RotateMoulin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		gameObject.transform.Rotate(0,2,0);

	}

}
