/*
 * Spawns a random townsperson on a timer whose interval follows City happiness, and switches to a
 * protest mode with the MANIF sound while every City fill is under 0.05 or a Village_N02 or
 * Village_N03 poster is on board.
 */
using UnityEngine;

public class SpawnRandomPnj: MonoBehaviour {

	GameObject person;
	public float timer;
	GameObject peoplePrefab;
	PeoplewalkToPoint walkScript;
	public GameObject[] spawners;
	public GameObject[] ends;
	public GameObject[] mids;
	public float spawnFreq=2f;

	FMOD.Studio.EventInstance sonManif;
	bool sonManifCour=false;


	// Use this for initialization
	void Start () {

		sonManif = FMODUnity.RuntimeManager.CreateInstance("event:/MANIF");

	}

	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so the test reads: all three fills under 0.05, or either
		// protest poster placed.
		if (this.gameObject.GetComponent<City> ().fillAmountPublicOrder < 0.05 && this.gameObject.GetComponent<City> ().fillAmountHappiness < 0.05 && this.gameObject.GetComponent<City> ().fillAmountWealth < 0.05 || (GameObject.Find ("Village_N02(Clone)") && GameObject.Find ("Village_N02(Clone)").GetComponent<Place_The_Poster> ().onBoard==true || GameObject.Find ("Village_N03(Clone)") && GameObject.Find ("Village_N03(Clone)").GetComponent<Place_The_Poster> ().onBoard==true)) {
			// spawnFreq is set only on entering protest mode and stays fixed while it lasts: 0.15
			// s in the all-low case, else (1.2 - happiness) * 2, so happiness 0.5 gives 1.4 s.
			if (sonManifCour == false) {
				sonManif.start ();

				if (this.gameObject.GetComponent<City> ().fillAmountPublicOrder < 0.05 && this.gameObject.GetComponent<City> ().fillAmountHappiness < 0.05 && this.gameObject.GetComponent<City> ().fillAmountWealth < 0.05) {
					spawnFreq = 0.15f;
				} else {
					spawnFreq = (1.2f - GameObject.Find ("EventGameObject").GetComponent<City> ().fillAmountHappiness) * 2f;
				}
				sonManifCour = true;
			}
		} else {
			if (sonManifCour) {
				sonManif.stop (FMOD.Studio.STOP_MODE.IMMEDIATE);
				sonManifCour = false;
			}
			// Outside protest mode the interval is recomputed every frame as (1.2 - happiness) *
			// 3, so happiness 0.5 gives 2.1 s.
			spawnFreq = (1.2f-GameObject.Find("EventGameObject").GetComponent<City>().fillAmountHappiness)*3f;
		}
		timer += Time.deltaTime;
		if (timer > spawnFreq) {

			timer = 0;

			// Random.Range(2, 14) yields 2 to 13, loading perso2V2 to perso13V2.
			peoplePrefab = Resources.Load<GameObject>("Perso/perso" + Random.Range(2, 14)+"V2"); 
			person = Instantiate(peoplePrefab);
			walkScript = person.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			person.transform.position = walkScript.spawn.transform.position;

			walkScript.mid = mids[Random.Range(0, mids.Length)];
			int i = 0;
			while (walkScript.end == null || walkScript.end == walkScript.spawn) {
				walkScript.end = ends[Random.Range(0, ends.Length)];
				i++;
			}
		}
	}

	void OnDestroy () {
		sonManif.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		sonManif.release();
	}
}
