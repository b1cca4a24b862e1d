/*
 * Rebuilds on every frame which scene events are active, based on placed clones and held debug
 * keys. Update clears all its flags and sets them again from Fete, Village, Trouble and Taxe
 * clones whose Place_The_Poster reports onBoard, and from keys. Finally it turns off every sibling
 * movement component and decoration whose flag stayed false, so each effect lasts only while its
 * trigger holds. The CityState wealth fill amount then shows or hides litter. GuillotineMove and
 * EgliseMove are only switched on here, because they clear their own activated flags.
 */
using UnityEngine;

public class Panel : MonoBehaviour {


    public GameObject eventGameObject;
    GameObject created;
    GameObject created2;
    public int newEvent = 0;

    public GameObject feteNational;
    public GameObject feteFleur;
    public GameObject fetevin;
    public GameObject ordures;
    public GameObject tonneau;
    public GameObject orduresAndWine;
    public GameObject orduresAndPlant;

    /// <summary>
    /// These flags hold for one frame only: each is true only if something set it earlier in the
    /// same Update.
    /// </summary>
    bool feteNationalBool = false;
    bool feteFleurBool = false;
    bool fetevinBool = false;
    bool fetebiereBool = false;

    bool menestrelgo = false;
    bool amourgo = false;
    bool chiengo = false;
    bool comergo = false;

    public GameObject eglise1;
    public GameObject eglise2;
    public GameObject eglise3;

    FMOD.Studio.EventInstance sonCloche;

    void Start () {
        sonCloche = FMODUnity.RuntimeManager.CreateInstance("event:/Cloches");
        eventGameObject = GameObject.Find("EventGameObject");
    }
	
	void Update () {

        // Clearing the flags first makes activation depend on the current state. Without this, a
        // component switched on once would stay on after its clone left the board.
        comergo = false;
        chiengo = false;
        amourgo = false;
        menestrelgo = false;
        feteNationalBool = false;
        feteFleurBool = false;
        fetevinBool = false;
        fetebiereBool = false;

        // The loop checks clones named Fete_N01 to Fete_N06, but only indices 1 to 5 have effects.
        // Each matching name is looked up twice.
        for (int i = 1; i < 7; i++)
        {
            
            if (GameObject.Find("Fete_N0" + i + // si la carte en cours est une fete
                "(Clone)"))
            {
                if (GameObject.Find("Fete_N0" + i + "(Clone)").GetComponent<Place_The_Poster>().onBoard) //et qu'elle est placee sur le plateau
                {
                    if(i == 1)
                    {
                        menestrelgo = true;
                        this.gameObject.GetComponent<MenestrelMove>().activated = true;
                    }
                    // Once a flag is set, its block also runs for every later i, repeating the
                    // same SetActive calls and wealth check with the same visible result.
                    if ( i == 2 || fetebiereBool)
                    {
                      
                        tonneau.SetActive(true);
                        fetebiereBool = true;
                    }

                    if (i == 3 || feteNationalBool)
                    {
                
                        feteNational.SetActive(true);
                        feteNationalBool = true;
                    }


                    if (i == 4 || feteFleurBool)
                    {           
                    
                        feteFleurBool = true;
                        feteFleur.SetActive(true);
                        // Wealth below 0.2 adds the extra litter, above 0.2 removes it, and
                        // exactly 0.2 leaves it as it is. For example, 0.15 shows orduresAndPlant
                        // and 0.25 hides it.
                        if (this.gameObject.GetComponent<CityState>().fillAmountWealth < 0.2f && !orduresAndPlant.activeSelf)
                        {
                        
                            orduresAndPlant.SetActive(true);
                        }
                        else if(this.gameObject.GetComponent<CityState>().fillAmountWealth > 0.2f && orduresAndPlant.activeSelf)
                        {
                            orduresAndPlant.SetActive(false);
                        }
                    }
                      

                    if (i == 5 || fetevinBool)
                    {
                        fetevinBool = true;
                        fetevin.SetActive(true);
                         if (this.gameObject.GetComponent<CityState>().fillAmountWealth < 0.2f && !orduresAndWine.activeSelf)
                         {
                       
                             orduresAndWine.SetActive(true);
                         }
                         else if(this.gameObject.GetComponent<CityState>().fillAmountWealth > 0.2f && orduresAndWine.activeSelf)
                         {
                             orduresAndWine.SetActive(false);
                         }
                    }
                }
            }
        }

        //debugs

        if (Input.GetKey(KeyCode.N))
        {
            // Debug keys act on every frame they are held, because GetKey is true for as long as
            // the key is down. Each key sets its flag so the clean-up below does not undo it.
            feteNationalBool = true;
            feteNational.SetActive(true);
           
        }

        if (Input.GetKey(KeyCode.V))
        {
            fetevinBool = true;
            fetevin.SetActive(true);
        }

        if (Input.GetKey(KeyCode.B))
        {
            fetebiereBool = true;
            tonneau.SetActive(true);
        }

        if (Input.GetKey(KeyCode.P))
        {
            feteFleurBool = true;
            feteFleur.SetActive(true);
        }

        if (Input.GetKey(KeyCode.M))
        {
            menestrelgo = true;
            this.gameObject.GetComponent<MenestrelMove>().activated = true;
            feteFleur.SetActive(true);
        }

        if (Input.GetKey(KeyCode.M))
        {
            menestrelgo = true;
            this.gameObject.GetComponent<MenestrelMove>().activated = true;
        }

        if (Input.GetKey(KeyCode.Z))
        {
            comergo = true;
            this.gameObject.GetComponent<Commercantpascontent>().activated = true;
        }

        if (Input.GetKey(KeyCode.C))
        {
            chiengo = true;
            this.gameObject.GetComponent<ChienMove>().activated = true;
        }

        if (Input.GetKey(KeyCode.A))
        {
            amourgo = true;
            this.gameObject.GetComponent<AmourMove>().activated = true;
        }

        // No flag is set here, because GuillotineMove clears activated itself at the end of its
        // sequence.
        if (Input.GetKey(KeyCode.G))
        {
            this.gameObject.GetComponent<GuillotineMove>().activated = true;
        }

        if (Input.GetKey(KeyCode.E))
        {    
            // start is called on every frame the key is held, and FMOD restarts an already playing
            // instance, so the bell keeps restarting.
            sonCloche.start();
            this.gameObject.GetComponent<EgliseMove>().activated = true;
        }

        // This follows the same pattern as the keys: while a Village_N04 clone is onBoard,
        // AmourMove stays active.
        if (GameObject.Find("Village_N04(Clone)"))
        {
            if (GameObject.Find("Village_N04(Clone)").GetComponent<Place_The_Poster>().onBoard) //et qu'elle est placee sur le plateau
            {
                amourgo = true;
                this.gameObject.GetComponent<AmourMove>().activated = true;
            }
        }

        if (GameObject.Find("Trouble_N02(Clone)"))
        {
            if (GameObject.Find("Trouble_N02(Clone)").GetComponent<Place_The_Poster>().onBoard) //et qu'elle est placee sur le plateau
            {
                chiengo = true;
                this.gameObject.GetComponent<ChienMove>().activated = true;
            }
        }

        if (GameObject.Find("Taxe_N02(Clone)"))
        {
            if (GameObject.Find("Taxe_N02(Clone)").GetComponent<Place_The_Poster>().onBoard) //et qu'elle est placee sur le plateau
            {
                comergo = true;
                this.gameObject.GetComponent<Commercantpascontent>().activated = true;
            }
        }


        // Each movement component whose flag stayed false this frame is switched off, which sends
        // its character back to its start.
        if (!comergo)
        {
            this.gameObject.GetComponent<Commercantpascontent>().activated = false;
        }

        if (!chiengo)
        {
            this.gameObject.GetComponent<ChienMove>().activated = false;
        }
        if (!amourgo)
        {
            this.gameObject.GetComponent<AmourMove>().activated = false;
        }
        if (!menestrelgo)
        {
            this.gameObject.GetComponent<MenestrelMove>().activated = false;
        }
       

        // Likewise, each decoration with no trigger this frame is hidden.
        if (!feteNationalBool)
        {
            feteNational.SetActive(false);
        }

        if (!feteFleurBool)
        {
            feteFleur.SetActive(false);
        }

        if (!fetevinBool)
        {
            fetevin.SetActive(false);
        }

        if (!fetebiereBool)
        {
            tonneau.SetActive(false);
        }

        //Caca partout

        if (this.gameObject.GetComponent<CityState>().fillAmountWealth < 0.2f && !ordures.activeSelf)
        {  
            // Litter shows below a wealth of 0.2 and hides from 0.2 up. The activeSelf tests make
            // each SetActive run only when the state changes.
            ordures.SetActive(true);
        }
        else if (this.gameObject.GetComponent<CityState>().fillAmountWealth >= 0.2f && ordures.activeSelf)
        {
            // The combined litter objects are hidden here only on the frame the main litter goes
            // away. At exactly 0.2 all three are hidden, unlike the fete checks, which leave
            // litter unchanged at 0.2.
            ordures.SetActive(false);
            orduresAndWine.SetActive(false);
            orduresAndPlant.SetActive(false);
        }
    }

	/// <summary>
	/// Releases the bell instance created in Start.
	/// </summary>
	void OnDestroy () {
		sonCloche.release();
	}
}
