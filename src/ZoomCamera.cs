/*
 * Moves the camera in 0.4-unit FixedUpdate steps between a zoomed-in point and a zoomed-out point,
 * started by the scroll wheel and kept going by the inzoomGo or inzoomBack latch; position reads 1
 * once fully zoomed in or while moving back out, and 0 otherwise.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {

	// Use this for initialization
	public float position;
	public bool inzoomGo=false;
	public bool inzoomBack=false;

	void Start () {
		position=0;
	}
	
	void FixedUpdate () {
			
		if (Input.GetAxis ("Mouse ScrollWheel") > 0f || inzoomGo==true) // forward
		{
			inzoomGo = true;
			inzoomBack = false;
			position=0;
			if (position==0f)
			{
				if (transform.position.z < -7.8f) {
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (23.15f, 1.2f, -7.66f), 0.4f);
				}
				else if (transform.position.z > -7.8f) {
					inzoomGo = false;
					position=1f;
				}
			}
			
		}
		if (Input.GetAxis ("Mouse ScrollWheel") < 0f || inzoomBack==true) // backwards
		{
			inzoomBack = true;
			inzoomGo = false;
			position=1;
			if (position==1f)
			{
				if(transform.position.z > -30f){
					transform.position = Vector3.MoveTowards (transform.position, new Vector3 (14.2f, 1.2f, -30f), 0.4f);
				}
				else{
					position=0;
					inzoomBack = false;
				}
			}
		}	
	}
}
