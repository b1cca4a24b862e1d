/*
 * Lets the player drag poster cards from a hand onto a wall with the mouse. Start spawns the first
 * two poster types at the hand slots, and each frame Update slides hand cards back to their slots.
 * A small state machine handles each drag: 0 waits for a click on a hand card, 1 waits until the
 * mouse ray is over the wall area, 2 drags the card while keeping it inside that area, and 3 marks
 * the card onBoard and removes it from the hand. City and MenuQuest read that onBoard flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuPosterCreator : MonoBehaviour
{
    public GameObject prefab_Poster;

    
    public Vector3 positionSouris = new Vector3(0, 0, 0);
    public Vector3 pasSouris = new Vector3(0, 0, 0);
    public List<GameObject> posterUntouched = new List<GameObject>();
    public GameObject emptyPlace;
    /// <summary>
    /// Each placed poster gets a z 0.01 lower than the previous one (-3.2, -3.21, ...), so later
    /// posters sit in front of earlier ones.
    /// </summary>
    float lessZ = .01f;
    float totalLessZ = -3.2f;
    public List<GameObject> typeOfPoster = new List<GameObject>();

    public float timer = 10f;
    public int posterState = 0;
    public int number = 2;
    
    public bool okayX = false;
    public bool okayY = false;
    public GameObject posterTouched = null;
    int posterTouchedIndex = 0;
    bool positionNoMovex = false;
    bool positionNoMovey = false;
    float positionX = 0;
    float positiony = 0;
    float positionz = 0;
    public List<GameObject> cardsInHand = new List<GameObject>();
    /// <summary>
    /// Slot i is where cardsInHand[i] rests, so this array needs at least as many entries as the
    /// hand.
    /// </summary>
    public GameObject[] handPosition = new GameObject[2];
    float speed = .1f;

    // Start is called before the first frame update
    void Start()
    {
        emptyPlace = GameObject.Find("EmptyPlace");
        // Needs at least two entries in typeOfPoster and in handPosition.
        for(int i = 0; i < 2; i++){
           cardsInHand.Add(GameObject.Instantiate(typeOfPoster[i]));
           cardsInHand[i].transform.position = new Vector3(handPosition[i].transform.position.x, handPosition[i].transform.position.y, handPosition[i].transform.position.z);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Cards are matched to slots by list index. After RemoveAt in state 3, the remaining card
        // shifts down an index and slides over to the freed slot at 0.1 units per frame. It stops
        // once it is within 0.11 units.
        for(int i = 0; i < cardsInHand.Count; i++){
            if(Vector3.Distance(cardsInHand[i].transform.position, handPosition[i].transform.position) > 0.11f){
               cardsInHand[i].transform.position = Vector3.MoveTowards(cardsInHand[i].transform.position, handPosition[i].transform.position, speed);
            }
        }
        switch (posterState)
        { 
           
        
            case 0:
                    Vector3 mousePos = Input.mousePosition;
                    mousePos.z = 8.0f; //The distance between the camera and object
                    mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                    Debug.DrawLine(Camera.main.transform.position, mousePos, Color.red);



                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit)) {
                    if (hit.collider != null) {
                        if (Input.GetMouseButtonDown(0)) {
                            // Any clicked object that has a tag other than Untagged or MainCamera
                            // starts the search. posterUntouched is rebuilt from the hand on every
                            // such click.
                            if (hit.transform.tag != "Untagged") {            
                                if (hit.transform.tag != "MainCamera") {
                                        posterUntouched.Clear();
                                        for(int i = 0; i < cardsInHand.Count; i++){
                                            // The hit object is identified by position, not by
                                            // reference, so only a card sitting on the ray hit's
                                            // transform position is picked.
                                            if(hit.transform.position == cardsInHand[i].transform.position){
                                                    posterTouched = cardsInHand[i];
                                                     posterTouchedIndex = i;
                                            }
                                            else{
                                                    posterUntouched.Add(cardsInHand[i]);
                                            }
                                        }
 
                                    if (posterTouched != null) {
                                        posterState++;
                                    }

                                }
                            }
                        }
                    }
                }
                 Debug.DrawRay(Camera.main.transform.position, new Vector3(Input.mousePosition.x - Camera.main.transform.position.x, Input.mousePosition.y - Camera.main.transform.position.y, Input.mousePosition.z - Camera.main.transform.position.z));
                break;
            // The drag does not begin until the mouse ray is inside the wall rectangle on both
            // axes.
            case 1:
                    okayX = MousePositionOnMouseWallX();
                    okayY = MousePositionOnMouseWallY();
                
                
                if (okayX == true && okayY == true) {
                    posterState++;
                }
                break;
            case 2:
                

                    positionz = totalLessZ;
                    posterTouched.transform.position = new Vector3(posterTouched.transform.position.x, posterTouched.transform.position.y, positionz);

                    // Each axis follows the mouse only while the ray is inside the wall range on
                    // that axis. When it leaves, the axis is frozen at the value it had at that
                    // moment, so the poster slides along the wall edge instead of leaving the
                    // wall.
                    if (MousePositionOnMouseWallX()) {
                        PositionOnMouseX(posterTouched);
                        positionNoMovex = false;
                    } else {
                        if (positionNoMovex == false) {
                            positionX = posterTouched.transform.position.x;
                            positionNoMovex = true;
                        }
                        posterTouched.transform.position = new Vector3(positionX,posterTouched.transform.position.y, positionz);
                    }
                    if (MousePositionOnMouseWallY()) {
                        PositionOnMouseY(posterTouched);
                        positionNoMovey = false;

                    } else {
                        if (positionNoMovey == false) {
                            positiony = posterTouched.transform.position.y;
                            positionNoMovey = true;
                        }

                        posterTouched.transform.position = new Vector3(posterTouched.transform.position.x, positiony, positionz);
                    }

                    if (Input.GetMouseButtonUp(0)) {
                        // Lowering totalLessZ here means the next poster is dragged and placed
                        // slightly closer to the camera than this one.
                        totalLessZ -= lessZ;

                        posterState++;
                    }
                    // Holding the right button cancels the drag. The card stays in cardsInHand, so
                    // the loop above slides it back to its hand slot.
                    if (Input.GetMouseButton(1)) {
                        posterTouched = null;
                        posterState = 0;
                    }

                

                break;
            case 3:
                    // The card stays where it was dropped, but it leaves the hand list, so the
                    // slide loop no longer moves it.
                    posterTouched.GetComponent<Place_The_Poster>().onBoard = true;
                    posterTouched = null;
                    cardsInHand.RemoveAt(posterTouchedIndex);
                    posterUntouched.Clear();
                    posterState = 0;
                    
                break;
        }
    }

    /// <summary>
    /// Moves only the x coordinate to wherever the mouse ray hits any collider, and keeps the card
    /// at the current totalLessZ depth. With no hit, the card is left unchanged.
    /// </summary>
    public void PositionOnMouseX(GameObject g) {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit)) {
            if (hit.collider != null) {
                g.transform.position = new Vector3(hit.point.x, g.transform.position.y,totalLessZ);
            }
        }

    }
    public void PositionOnMouseY(GameObject g) {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit)) {
            if (hit.collider != null) {
                g.transform.position = new Vector3(g.transform.position.x, hit.point.y, totalLessZ);
            }
        }

    }

    /// <summary>
    /// True only when the mouse ray hits something with a world x strictly between 20 and 26.
    /// MousePositionOnMouseWallY does the same for y between 0 and 2.8, and both return false when
    /// nothing is hit.
    /// </summary>
    public bool MousePositionOnMouseWallX() {
        bool okay = false;
        
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit)) {
                if (hit.collider != null) {
                    if (hit.point.x > 20) {
                        if (hit.point.x < 26) {
                            okay = true;
                        }
                    }
                }
            }
        

        return okay;


    }
    public bool MousePositionOnMouseWallY() {
        bool okay = false;
        
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                if (hit.collider != null) {
                    if (hit.point.y > 0) {
                        if (hit.point.y < 2.8f) {

                            okay = true;

                        }
                    }
                }
            }
        

        return okay;

    }





}
