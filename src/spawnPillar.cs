/*
 * Every spawnPeriod seconds, creates a pillar at the spawn x with a random integer height from -2
 * to 2. Since nextSpawn starts at 0, the first pillar appears as soon as Time.time passes 0.
 */
using UnityEngine;

public class spawnPillar : MonoBehaviour {

	public GameObject pillar;
	public Transform spawnPosition;
	public float spawnPeriod=5f;
	
	private float nextSpawn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > nextSpawn){
			nextSpawn = Time.time + spawnPeriod;
			CreatePillar();
		}
		
	}
	
	private void CreatePillar(){
		Vector3 pos = new Vector3(spawnPosition.position.x, Random.Range(-2, 3), 0f);
		
		Instantiate(pillar, pos, Quaternion.identity);		
	}
}
