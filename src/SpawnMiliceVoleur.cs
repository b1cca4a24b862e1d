using UnityEngine;

public class SpawnMiliceVoleur: MonoBehaviour {

	GameObject o;
	public float timer;
	public float timerVoleur;
	GameObject PeoplePrefab;
	PeoplewalkToPoint walkScript;
	public GameObject[] spawners;
	public GameObject[] ends;
	public GameObject[] mids;
	public float spawnFreqMilice = 2f;
	public float spawnFreqVoleur = 2f;




	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		spawnFreqMilice = (4.5f-GameObject.Find("EventGameObject").GetComponent<City>().fillAmountPublicOrder)*2f;
		if (spawnFreqMilice <= 0) {
			spawnFreqMilice = 0.5f;
		}
		timer += Time.deltaTime;
		if (timer > spawnFreqMilice) {

			timer = 0;

			PeoplePrefab = Resources.Load<GameObject>("Perso/Principaux/perso3V3");
			o = Instantiate(PeoplePrefab);
			walkScript = o.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			o.transform.position = walkScript.spawn.transform.position;

			walkScript.mid = mids[Random.Range(0, mids.Length)];
			int stOP = 0;
			while (walkScript.end == null || walkScript.end == walkScript.spawn) {
				walkScript.end = ends[Random.Range(0, ends.Length)];
				stOP++;
			}
		}
		spawnFreqVoleur = (1.5f+GameObject.Find("EventGameObject").GetComponent<City>().fillAmountPublicOrder)*3f;
		if (spawnFreqVoleur <= 0) {
			spawnFreqVoleur = 0.5f;
		}
		timerVoleur += Time.deltaTime;
		if (timerVoleur > spawnFreqVoleur) {

			timerVoleur = 0;

			PeoplePrefab = Resources.Load<GameObject>("Perso/persomechant" + Random.Range(1, 7)); 
			o = Instantiate(PeoplePrefab);
			walkScript = o.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			o.transform.position = walkScript.spawn.transform.position;

			walkScript.mid = mids[Random.Range(0, mids.Length)];
			int stOP = 0;
			while (walkScript.end == null || walkScript.end == walkScript.spawn) {
				walkScript.end = ends[Random.Range(0, ends.Length)];
				stOP++;
			}
		}
	}

}
