using UnityEngine;

public class spawnCupcake : MonoBehaviour {

	public GameObject cake;
	public Transform spawnPosition;
	public float spawnPeriod=5f;
	
	private float nextSpawn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// nextSpawn starts at 0, so the first cake appears on the first frame.
		if (Time.time > nextSpawn){
			nextSpawn = Time.time + spawnPeriod;
			CreateCake();
		}

	}

	private void CreateCake(){
		// The integer Range excludes its upper bound, so y is a whole number from -3 to 3.
		Vector3 pos = new Vector3(spawnPosition.position.x, Random.Range(-3, 4), 0f);

		Instantiate(cake, pos, Quaternion.identity);		
	}
}
