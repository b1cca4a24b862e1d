/*
 * Spawns two streams of walkers on separate timers, militia from one prefab and thieves from six
 * numbered prefabs, each given a random spawn, mid and end point through PeoplewalkToPoint; both
 * intervals come from the City public order fill.
 */
using UnityEngine;

public class SpawnMiliceVoleur: MonoBehaviour {

	GameObject person;
	public float timer;
	public float timerVoleur;
	GameObject peoplePrefab;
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
		// Interval is (4.5 - order) * 2 seconds: order 1 gives 7 s, order 0 gives 9 s; the 0.5
		// floor applies only once order reaches 4.5.
		spawnFreqMilice = (4.5f-GameObject.Find("EventGameObject").GetComponent<City>().fillAmountPublicOrder)*2f;
		if (spawnFreqMilice <= 0) {
			spawnFreqMilice = 0.5f;
		}
		timer += Time.deltaTime;
		if (timer > spawnFreqMilice) {

			timer = 0;

			peoplePrefab = Resources.Load<GameObject>("Perso/Principaux/perso3V3");
			person = Instantiate(peoplePrefab);
			walkScript = person.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			person.transform.position = walkScript.spawn.transform.position;

			walkScript.mid = mids[Random.Range(0, mids.Length)];
			int stOP = 0;
			// Rerolls end until it is set and differs from the chosen spawn.
			while (walkScript.end == null || walkScript.end == walkScript.spawn) {
				walkScript.end = ends[Random.Range(0, ends.Length)];
				stOP++;
			}
		}
		// (1.5 + order) * 3: order 0 gives 4.5 s and order 1 gives 7.5 s, so higher order spawns
		// thieves less often.
		spawnFreqVoleur = (1.5f+GameObject.Find("EventGameObject").GetComponent<City>().fillAmountPublicOrder)*3f;
		if (spawnFreqVoleur <= 0) {
			spawnFreqVoleur = 0.5f;
		}
		timerVoleur += Time.deltaTime;
		if (timerVoleur > spawnFreqVoleur) {

			timerVoleur = 0;

			// The integer Random.Range excludes 7, so this loads persomechant1 to persomechant6.
			peoplePrefab = Resources.Load<GameObject>("Perso/persomechant" + Random.Range(1, 7)); 
			person = Instantiate(peoplePrefab);
			walkScript = person.GetComponent<PeoplewalkToPoint>();

			walkScript.spawn = spawners[Random.Range(0, spawners.Length)];
			person.transform.position = walkScript.spawn.transform.position;

			walkScript.mid = mids[Random.Range(0, mids.Length)];
			int stOP = 0;
			while (walkScript.end == null || walkScript.end == walkScript.spawn) {
				walkScript.end = ends[Random.Range(0, ends.Length)];
				stOP++;
			}
		}
	}

}
