/*
 * Marks a poster as placed on the board and resolves overlaps between placed posters.
 */
using UnityEngine;

public class Place_The_Poster : MonoBehaviour
{
    public bool onBoard;
    public int number;
    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    void OnTriggerStay(Collider col)
    {
        // When two placed posters with non-zero numbers overlap, the higher-numbered one destroys
        // the lower one. Equal numbers leave both in place. Colliders that pass the tag filter
        // need a Place_The_Poster component.
        if(onBoard && col.gameObject.tag != "Nail" && col.gameObject.tag != "Untagged" &&  col.gameObject.tag != "Center" && onBoard && col.gameObject.GetComponent<Place_The_Poster>().onBoard && col.gameObject.tag != "Untagged" &&  col.gameObject.tag != "Center" && number != 0 && col.gameObject.GetComponent<Place_The_Poster>().number != 0 && number > col.gameObject.GetComponent<Place_The_Poster>().number){
                
          Destroy(col.gameObject);
            
        }
    }
}
