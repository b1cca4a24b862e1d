using UnityEngine;

public class MenuSon : MonoBehaviour
{
    private FMOD.Studio.EventInstance sonMenu; // va stocker l'événement à jouer
    private FMOD.Studio.ParameterInstance param; // param qui nous permet de faire varier le son
    // Start is called before the first frame update
    void Start()
    {
        sonMenu = FMODUnity.RuntimeManager.CreateInstance("event:/JAUGES");
        sonMenu.getParameter("PARA01", out param);  // on lie le param au parametre du son pour jouer dessus
        param.setValue(.5f);
        sonMenu.start();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDestroy()
    {
        sonMenu.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        sonMenu.release();
    }
}
