/*
 * Runs a hand of four poster cards and the mouse-driven state machine that places one of them on
 * the wall. Start fills the hand by calling WhatIsTheNextPoster before each Instantiate and puts
 * each card on its handPosition anchor. Each Update refills a missing slot, slides every card
 * except the held one back to its anchor, then steps posterState through picking a card (0),
 * lifting it and waiting for a click over a valid target (1), waiting for the cursor to enter the
 * wall band (2), dragging (3) and placing (4). Right-click cancels to 0, and the FMOD instances
 * made in Start are released in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PosterCreator : MonoBehaviour {
	public GameObject emptyPlace;
	/// <summary>
	/// Current step of the state machine in Update, from 0 (nothing held) to 4 (drop the poster);
	/// every cancel path sets it back to 0.
	/// </summary>
	public int posterState = 0;
	public bool okayX = false;
	public bool okayY = false;
	public	GameObject posterTouched = null;
	/// <summary>
	/// Slot of the card being handled; state 4 removes the card from this slot and the refill
	/// inserts the new card at the same index, keeping cardsInHand aligned with handPosition.
	/// </summary>
	private int posterTouchedIndex;
	/// <summary>
	/// While the cursor is outside the wall band on an axis, these latch the poster's coordinate on
	/// that axis once, in positionX or positiony, so it stays put until the cursor returns.
	/// </summary>
	private bool positionNoMovex=false;
	private bool positionNoMovey=false;
	private float positionX;
	private float positiony;
	/// <summary>
	/// Sequence number written to each placed poster's Place_The_Poster.number, starting at 1.
	/// </summary>
	private int actualNumber=1;
	public Vector3 positionSouris = new Vector3(0f, 0f, 0f);
	public Vector3 pasSouris = new Vector3(0f, 0f, 0f);
	public List<GameObject> posterUntouched=new List<GameObject>();
	private float positionz=-3.09f;
	public GameObject prefab_Poster;
	
	//la collection des affiches
	public List<GameObject> typeOfPoster=new List<GameObject>();
	private List<GameObject> postersToPut=new List<GameObject>();

	public float timer = 10f;

	public int number = 2;

	public List<GameObject> cardsInHand = new List<GameObject>();
	/// <summary>
	/// Anchors for the four slots; card i steers toward handPosition[i] unless it is held.
	/// </summary>
	public GameObject[] handPosition=new GameObject[4];

	private float speed=0.4f;

	FMOD.Studio.EventInstance sonPoseAffiche;
	FMOD.Studio.EventInstance sonPoseAnulAffiche;
	FMOD.Studio.EventInstance sonNewAffiche;
	FMOD.Studio.EventInstance sonCloche;
	// Use this for initialization
	void Start () {

		sonPoseAffiche = FMODUnity.RuntimeManager.CreateInstance("event:/Pose affiche");
		sonPoseAnulAffiche = FMODUnity.RuntimeManager.CreateInstance("event:/Annulation Affiche");
		sonNewAffiche = FMODUnity.RuntimeManager.CreateInstance("event:/Apparition affiche");
		sonCloche = FMODUnity.RuntimeManager.CreateInstance("event:/Cloches");

		postersToPut = typeOfPoster;
		emptyPlace=GameObject.Find("EmptyPlace");
		for(int i=0; i<4;i++)
		{

			// WhatIsTheNextPoster sets prefab_Poster, so it has to run before the Instantiate that
			// uses it.
			WhatIsTheNextPoster();
			cardsInHand.Add(Instantiate(prefab_Poster));
			cardsInHand[i].transform.position=new Vector3 (handPosition[i].transform.position.x,handPosition[i].transform.position.y,handPosition[i].transform.position.z);
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKey("escape")) {
			Application.Quit();
		}
		//remplissage de la main
		if (cardsInHand.Count<4) {

			// After state 4 removes a card the hand has three; the replacement goes into the freed
			// slot and starts 4 units below its anchor, so the loop below slides it up.
			WhatIsTheNextPoster();
				sonNewAffiche.start();
			cardsInHand.Insert(posterTouchedIndex, Instantiate(prefab_Poster));
				cardsInHand[posterTouchedIndex].transform.position=new Vector3 (handPosition[posterTouchedIndex].transform.position.x,handPosition[posterTouchedIndex].transform.position.y-4,handPosition[posterTouchedIndex].transform.position.z);
			}

		//gestion de position
		for (int i=0;i<cardsInHand.Count;i++)
		{
			// The held card is skipped so the state machine controls it; the others stop once
			// within 0.11 units of their anchor.
			if (Vector3.Distance(cardsInHand[i].transform.position,handPosition[i].transform.position)>0.11f && cardsInHand[i]!=posterTouched)
			{
				cardsInHand[i].transform.position=Vector3.MoveTowards(cardsInHand[i].transform.position,handPosition[i].transform.position,speed);
			}
		}

		/************************ VAR
		 * posterState=State of the poster
		 * positionNoMoveX = verification that mouse is dragging the poster on X
		 * positionNoMoveY = verification that mouse is dragging the poster on Y
		*/

		switch(posterState)
		{

		// Selection is cleared every frame and rebuilt only when ZoomCamera.position is 0.
		case 0:
			posterTouched=null;	
			posterUntouched.Clear();
			if (Camera.main.GetComponent<ZoomCamera>().position==0f)
			{
					
			Vector3 mousePositionInWorld = Input.mousePosition;
				mousePositionInWorld.z = 8;
			mousePositionInWorld = Camera.main.ScreenToWorldPoint(mousePositionInWorld);	
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if ((Physics.Raycast(ray, out hit, Mathf.Infinity)) && (hit.collider != null) && (hit.transform.tag != "Untagged") && hit.transform.tag != "MainCamera" && hit.transform.tag != "debug"){
				for (int i=0; i<cardsInHand.Count;i++)
				{
						// A card counts as picked only when the hit object's position exactly
						// equals that card's position; every other card goes to posterUntouched.
						if(hit.transform.position==cardsInHand[i].transform.position)
					{
						posterTouched=cardsInHand[i];
						posterTouchedIndex=i;


					}
					else
					{

						posterUntouched.Add(cardsInHand[i]);
					}
				}
				if (posterTouched != null) posterState++;

			}
			}
			else
			{
				posterState=0;
			}
			break; 

		// Lifts the held card toward a point 1 unit above its anchor.
		case 1:

			for (int i=0;i<cardsInHand.Count;i++)
			{
				if (Vector3.Distance(cardsInHand[i].transform.position,new Vector3(handPosition[i].transform.position.x,handPosition[i].transform.position.y+1,handPosition[i].transform.position.z))>0.11f && cardsInHand[i]==posterTouched)
				{
					posterTouched.transform.position=Vector3.MoveTowards(posterTouched.transform.position,new Vector3(handPosition[i].transform.position.x,handPosition[i].transform.position.y+1,handPosition[i].transform.position.z),speed);
				}
			}

			// While ZoomCamera.position is not 0 this state neither cancels nor advances.
			if (Camera.main.GetComponent<ZoomCamera>().position==0f)
			{

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
		

			//Si la colliedr touche un élément tagué du nom de l'affiche, on peut le poser
			if ((Physics.Raycast(ray, out hit, Mathf.Infinity)) && (hit.collider != null) && (hit.transform.tag != "Untagged") && hit.transform.tag != "MainCamera" && (hit.transform.tag==posterTouched.tag || hit.transform.tag=="affichage") ){

			}else{
					// The ray must stay on a target tagged like the poster or "affichage"; leaving
					// it drops back to 0, and the position loop returns the card to its slot.
					posterState=0;

				}

			if (Input.GetMouseButtonDown(0))
			{

				posterState++;
			}
				if (Input.GetMouseButtonDown(1))
				{
					posterState= 0;
					sonPoseAnulAffiche.start();
				}


			}
			break;

		case 2:
			

			// Advances only when the cursor ray hits layer 8 inside both the X band (20 to 26) and
			// the Y band (-0.7 to 2.5).
			okayX=MousePositionOnMouseWallX();
			okayY=MousePositionOnMouseWallY();
			if(okayX==true && okayY==true)
			{
				posterState++;

			}

			if (Input.GetMouseButtonDown(1))
			{
				posterState= 0;
				sonPoseAnulAffiche.start();
			}

			break;
		case 3:

			//Le bordel de mettre l'affiche sous le curseur on le tient
			posterTouched.transform.position= new Vector3(posterTouched.transform.position.x,posterTouched.transform.position.y,positionz);

			if (MousePositionOnMouseWallX()==true)
			{
				
				
				PositionOnMouseX(posterTouched);
				positionNoMovex=false;
			}
			else
			{
				if (positionNoMovex==false)
					
				{
					
					// Captured only on the first frame outside the band, so the poster holds where
					// it left off instead of jumping.
					positionX=posterTouched.transform.position.x;
					positionNoMovex=true;
				}
				
				posterTouched.transform.position= new Vector3(positionX,posterTouched.transform.position.y,positionz);
			}

			if (MousePositionOnMouseWallY()==true)
			{
				
				
				PositionOnMouseY(posterTouched);
				positionNoMovey=false;
			}
			else
			{
				if (positionNoMovey==false)
					
				{
					
					positiony=posterTouched.transform.position.y;
					positionNoMovey=true;
				}
				
				posterTouched.transform.position= new Vector3(posterTouched.transform.position.x,positiony,positionz);
			}

			if (Input.GetMouseButtonUp(0))
			{
				
				
				posterState++;
			}


			// GetMouseButton reads the held button, so this cancel fires on any frame the right
			// button is down, not only on the press.
			if (Input.GetMouseButton(1))
			{
					sonPoseAnulAffiche.start();
					posterState=0;
			}
			break;

		// Plays the sound, triggers effects for specific prefabs, marks the poster onBoard with
		// the next number and removes it from the hand; the refill at the top of the next Update
		// replaces it.
		case 4:

			sonPoseAffiche.start();

			// Instantiate appends "(Clone)" to the prefab name, so these match copies of the named
			// prefabs.
			if(posterTouched.name== "Execution_N01(Clone)" ||posterTouched.name== "Execution_N02(Clone)"||posterTouched.name== "Execution_N03(Clone)")
			{
				gameObject.GetComponent<GuillotineMove>().activated=true;
			}
			if(posterTouched.name== "FOND_EGLISE1(Clone)" ||posterTouched.name== "FOND_EGLISE2(Clone)")
			{
				sonCloche.start();
				gameObject.GetComponent<EgliseMove>().activated=true;
			}
			posterTouched.GetComponent<Place_The_Poster>().onBoard=true;
			posterTouched.GetComponent<Place_The_Poster>().number=actualNumber;
			actualNumber++;
			posterTouched=null;
			cardsInHand.RemoveAt(posterTouchedIndex);
			posterUntouched.Clear();
			posterState=0;
			

			break;

		}

	}

	public void WhatIsTheNextPoster()
	{

		// Random.Range with ints excludes its upper bound, so the index lies in [0, Count);
		// typeOfPoster must not be empty or the lookup throws, and postersToPut is the same list
		// object since Start.
		int hazard = Random.Range(0, typeOfPoster.Count);
		bool redo=false;

		while (redo==true)
		{
			redo =false;
			for (int i=0; i<3;i++)
			{
				if (cardsInHand[i].name==postersToPut[hazard].name)
				{
					redo=true;
				}
			}
		}

		prefab_Poster= postersToPut[hazard];

	}

	//on regarde si le curseur est dans la collider sur la position X. Si oui, on changera alors le placement du bâtiment.===== Permet kuste de retourner les coordonnées dans le monde a partir des coordonnées de l'écran
	public void PositionOnMouseX(GameObject g)
	{
		// Casts against every layer; on a hit only x takes the hit point, y is kept and z is
		// pinned to positionz, while a miss leaves the poster unchanged.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if ((Physics.Raycast(ray, out hit)) && (hit.collider != null)){
			
			
			//la position de l'affiche change au scroll de paroir
			g.transform.position=new Vector3(hit.point.x,g.transform.position.y,positionz);
		}
	}

	//pareil qu'au dessus mais pour le scroll de sol
	public void PositionOnMouseY(GameObject g)
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if ((Physics.Raycast(ray, out hit)) && (hit.collider != null)){
			g.transform.position=new Vector3(g.transform.position.x,hit.point.y,positionz);
		}
	}

	public bool MousePositionOnMouseWallX()
	{
		bool okX = false;
		// Mask 1 << 8 (256) limits the ray to layer 8; both bounds are strict, so x = 20 or 26
		// returns false and x = 23 returns true.
		int layerToBeActive = 1 << 8;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if ((Physics.Raycast(ray, out hit, Mathf.Infinity, layerToBeActive)) && (hit.collider != null) ){
			
			if (hit.point.x>20)
			{
				if(hit.point.x<26)
				{
					
					okX = true;
				}
			}
		}
		return okX;
	}

	public bool MousePositionOnMouseWallY()
	{
		bool okY = false;
		int layerToBeActive = 1 << 8;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if ((Physics.Raycast(ray, out hit, Mathf.Infinity, layerToBeActive)) && (hit.collider != null) ){
			
			if (hit.point.y>-0.7)
			{
				if(hit.point.y<2.5f)
				{
					
					okY = true;
				}
			}
		}
		return okY;
	}


	void OnDestroy () {
		sonPoseAffiche.release();
		sonPoseAnulAffiche.release();
		sonNewAffiche.release();
		sonCloche.release();
	}
}
