/*
 * Recomputes each frame which poster-driven events are live. Every flag is reset, then each known
 * poster clone that exists and is marked onBoard either enables a scene object or sets activated
 * on a sibling behaviour; any effect whose flag stayed false is switched off afterward, so effects
 * last only while their poster stays on board. Litter objects are shown or hidden by comparing the
 * City wealth fill against 0.2.
 */
using UnityEngine;

public class QuestExecutionner : MonoBehaviour
{

	public GameObject eventGameObject;
	GameObject created;
	GameObject created2;
	public int newEvent;
	public GameObject feteNational;
	public GameObject feteFleur;
	public GameObject fetevin;
	public GameObject ordures;
	public GameObject tonneau;
	public GameObject Gardes;
	public GameObject manifestants;
	public GameObject orduresAndWine;
	public GameObject orduresAndPlant;
	bool feteNationalBool = false;
	bool feteFleurBool = false;
	bool fetevinBool = false;
	bool fetebiereBool = false;
	bool menestrelgo = false;
	bool amourgo = false;
	bool amourgo1 = false;
	bool chiengo = false;
	bool comergo = false;
	bool gardeGo = false;
	bool manifGo = false;
	public GameObject eglise1;
	public GameObject eglise2;
	public GameObject eglise3;

	FMOD.Studio.EventInstance sonCloche;
	// Use this for initialization
	void Start()
	{
		sonCloche = FMODUnity.RuntimeManager.CreateInstance("event:/Cloches");
	
		eventGameObject = GameObject.Find ("EventGameObject");
	}

	// Update is called once per frame
	void Update()
	{

		// Flags are rebuilt from scratch so the shut-off block below sees only posters found this
		// frame.
		gardeGo = false;
		manifGo = false;
		comergo = false;
		chiengo = false;
		amourgo = false;
		amourgo1 = false;
		menestrelgo = false;
		feteNationalBool = false;
		feteFleurBool = false;
		fetevinBool = false;
		fetebiereBool = false;

		//parkour des posters posés
		for (int i = 1; i < 7; i++)
		{
			if (GameObject.Find ("Fete_N0"+i+"(Clone)")) {
				if (GameObject.Find ("Fete_N0" + i + "(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
					if (i==1) {
						menestrelgo = true;
						gameObject.GetComponent<MenestrelMove> ().activated = true;
					}
					// Once a flag is set earlier in the loop, the "|| flag" test re-enters its
					// branch for every later Fete poster, repeating the same activation.
					if (i==2 || fetebiereBool) {
						tonneau.SetActive(true);
						fetebiereBool = true;
					}
					if (i==3 || feteNationalBool) {
						feteNational.SetActive(true);
						feteNationalBool = true;
					}
					if (i==4 || feteFleurBool) {
						feteFleurBool = true;

						feteFleur.SetActive(true);
						// Wealth below 0.2 shows the plant litter and above 0.2 hides it; exactly
						// 0.2 leaves it as it is.
						if (gameObject.GetComponent<City>().fillAmountWealth < 0.2f) {
							if (!orduresAndPlant.activeSelf) {
								orduresAndPlant.SetActive(true);
							}
						} else if (gameObject.GetComponent<City>().fillAmountWealth > 0.2f) {
							if (orduresAndPlant.activeSelf) {
								orduresAndPlant.SetActive(false);
							}
						}
					}
					if (i==5 || fetevinBool) {
						fetevinBool = true;

						fetevin.SetActive(true);
						if (gameObject.GetComponent<City>().fillAmountWealth < 0.2f) {
							if (!orduresAndWine.activeSelf) {
								orduresAndWine.SetActive (true);
							}
						} else if (gameObject.GetComponent<City>().fillAmountWealth > 0.2f) {
							if (orduresAndWine.activeSelf) {
								orduresAndWine.SetActive (false);
							}
						}
					}
				}
			}
		}
		if (GameObject.Find ("Village_N04(Clone)")) {
			if (GameObject.Find ("Village_N04(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				amourgo = true;
				gameObject.GetComponent<AmourMove> ().activated = true;
			}
		}
		if (GameObject.Find ("Village_N05(Clone)")) {
			if (GameObject.Find ("Village_N05(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				amourgo1 = true;
				gameObject.GetComponent<AmourMove1> ().activated = true;
			}
		}
		if (GameObject.Find ("Trouble_N02(Clone)")) {
			if (GameObject.Find ("Trouble_N02(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				chiengo = true;
				gameObject.GetComponent<ChienMove>().activated = true;
			}
		}
		if (GameObject.Find ("Village_N01(Clone)")) {
			if (GameObject.Find ("Village_N01(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				gardeGo = true;
				gameObject.GetComponent<GardeMouv> ().activated = true;
			}
		}
		if (GameObject.Find ("Village_N02(Clone)")) {
			if (GameObject.Find ("Village_N02(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				manifGo = true;
				gameObject.GetComponent<ManifScript> ().activated = true;
			}
		}
		// Village_N02 and Village_N03 both drive ManifScript, so either one keeps manifGo true.
		if (GameObject.Find ("Village_N03(Clone)")) {
			if (GameObject.Find ("Village_N03(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				manifGo = true;
				gameObject.GetComponent<ManifScript> ().activated = true;
			}
		}
		if (GameObject.Find ("Taxe_N02(Clone)")) {
			if (GameObject.Find ("Taxe_N02(Clone)").GetComponent<Place_The_Poster> ().onBoard) {
				comergo = true;
				gameObject.GetComponent<Commercantpascontent> ().activated = true;
			}
		}
		// Behaviours and objects not claimed this frame are turned off here, which has to come
		// after all the checks above.
		if (!comergo) {
			gameObject.GetComponent<Commercantpascontent> ().activated = false;
		}
		if (!manifGo) {
			gameObject.GetComponent<ManifScript> ().activated = false;
		}
		if (!chiengo) {
			gameObject.GetComponent<ChienMove> ().activated = false;
		}
		if (!gardeGo) {
			gameObject.GetComponent<GardeMouv> ().activated = false;
		}
		if (!amourgo) {
			gameObject.GetComponent<AmourMove> ().activated = false;
		}
		if (!amourgo1) {
			gameObject.GetComponent<AmourMove1> ().activated = false;
		}
		if (!menestrelgo) {
			gameObject.GetComponent<MenestrelMove> ().activated = false;
		}
		if (!feteNationalBool) {
			feteNational.SetActive(false);
		}
		if (!feteFleurBool) {
			feteFleur.SetActive(false);
		}
		if (!fetevinBool) {
			fetevin.SetActive(false);
		}	
		if (!fetebiereBool) {
			tonneau.SetActive(false);
		}
		// Unlike the per-fete checks, wealth of exactly 0.2 falls into the else branch, where the
		// wine and plant litter are hidden only if ordures is active.
		if (gameObject.GetComponent<City>().fillAmountWealth < 0.2f) {
			if (!ordures.activeSelf) {
				ordures.SetActive(true);
			}
		}
		else
		{if (ordures.activeSelf) {
				ordures.SetActive(false);
			orduresAndWine.SetActive(false);
			orduresAndPlant.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Releases the bell instance created in Start.
	/// </summary>
	void OnDestroy () {
		sonCloche.release();
	}
}
