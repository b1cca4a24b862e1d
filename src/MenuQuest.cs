/*
 * Makes two posters act as menu buttons: once the poster tagged "Jouer" is placed on the board,
 * the main scene loads, and once "Quitter" is placed, the application quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuQuest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The tag is looked up again each frame, so these checks are skipped while no object
        // carries it.
        if(GameObject.FindGameObjectWithTag("Jouer") != null){
            if(GameObject.FindGameObjectWithTag("Jouer").GetComponent<Place_The_Poster>().onBoard == true){
                SceneManager.LoadScene("ScenePrincipale2", LoadSceneMode.Single);
            
            }
        }

        if(GameObject.FindGameObjectWithTag("Quitter") != null){
            if(GameObject.FindGameObjectWithTag("Quitter").GetComponent<Place_The_Poster>().onBoard == true){
                Application.Quit();
            
            }
        }
    }
}
