using UnityEngine;

public class MouseInteraction : MonoBehaviour
{
    public bool mouse_On_Poster;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseOver()
    {
        mouse_On_Poster = true;
    }

    void OnMouseExit()
    {
        mouse_On_Poster = false;
    }
}
