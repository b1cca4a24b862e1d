using UnityEngine;

public class SpawnRandomPnj: MonoBehaviour {

	GameObject o;
	public float timer;
	GameObject PeoplePrefab;
	PeoplewalkToPoint walkScript;
	public GameObject[] spawners;
	public GameObject[] ends;
	public GameObject[] mids;
	public float spawnFreq=2f;

	FMOD.Studio.EventInstance sonManif;
	bool son=false;


	// Use this for initialization
	void Start () {

		sonManif = FMODUnity.RuntimeManager.CreateInstance("event:/MANIF");

	}

	// Update is called once per frame
	void Update () {
		if (this.gameObject.GetComponent<City> ().fillAmountPublicOrder < 0.05 && this.gameObject.GetComponent<City> ().fillAmountHappiness < 0.05 && this.gameObject.GetComponent<City> ().fillAmountWealth < 0.05 || (GameObject.Find ("Village_N02(Clone)") && GameObject.Find ("Village_N02(Clone)").GetComponent<Place_The_Poster> ().onBoard==true || GameObject.Find ("Village_N03(Clone)") && GameObject.Find ("Village_N03(Clone)").GetComponent<Place_The_Poster> ().onBoard==true)) {
			if (son == false) {
				sonManif.start ();

				if (this.gameObject.GetComponent<City> ().fillAmountPublicOrder < 0.05 && this.gameObject.GetComponent<City> ().fillAmountHappiness < 0.05 && this.gameObject.GetComponent<City> ().fillAmountWealth < 0.05) {
					spawnFreq = 0.15f;
				} else {
					spawnFreq = (1.2f - GameObject.Find ("EventGameObject").GetComponent<City> ().fillAmountHappiness) * 2f;
				}
				son = true;
			}
		} else {
			if (son) {
				sonManif.stop (FMOD.Studio.STOP_MODE.IMMEDIATE);
				son = false;
			}
			spawnFreq = (1.2f-GameObject.Find("EventGameObject").GetComponent<City>().fillAmountHappiness)*3f;
		}
		timer += Time.deltaTime;
		if (timer > spawnFreq) {

			timer = 0;

			PeoplePrefab = Resources.Load<GameObject>("Perso/perso" + Random.Range(2, 14)+"V2"); 
			o = Instantiate(PeoplePrefab);
			walkScript = o.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			o.transform.position = walkScript.spawn.transform.position;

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
