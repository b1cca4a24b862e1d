/*
 * Passes choseScript to the QuestExecutionner on the object named EventGameObject by writing its
 * newEvent once.
 */
using UnityEngine;

public class StartQuest : MonoBehaviour {

    private GameObject eventGameObject;
    private bool done;
    private QuestExecutionner questExecutionner;
    public int choseScript;

    // Use this for initialization
    void Start () {

        eventGameObject = GameObject.Find("EventGameObject");
        questExecutionner = eventGameObject.GetComponent<QuestExecutionner>();

    }
	
	// Update is called once per frame
	void Update () {

        if (!done)
        {
            // Only 1 and 2 are handled. Any other value leaves done false, so the switch runs
            // again every frame and writes nothing.
            switch (choseScript)
            {
                case 1:
                    questExecutionner.newEvent = 1;
                    done = true;
                    break;

                case 2:
                    questExecutionner.newEvent = 2;
                    done = true;
                    break;
            }

        }

    }
}
