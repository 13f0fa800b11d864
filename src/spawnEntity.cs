/*
 * Spawns copies of a prefab at the spawn x and a fixed height. The next copy appears once the last
 * one lies more than spawnDistance left of the spawn point. Start creates the first copy, so
 * lastEntity exists when Update runs.
 */
using UnityEngine;

public class spawnEntity : MonoBehaviour {

	public GameObject entity;
	private GameObject lastEntity;

	public int spawnY;
	public Transform spawnPosition;
	public float spawnDistance=2f;

	// Use this for initialization
	void Start () {
		CreateEntity();
	}
	
	// Update is called once per frame
	void Update () {
		if (lastEntity.transform.position.x + spawnDistance < spawnPosition.position.x){
			CreateEntity();
		}
	}

	private void CreateEntity(){
		Vector3 pos = new Vector3(spawnPosition.position.x, spawnY, 0f);
		
		lastEntity = Instantiate(entity, pos, Quaternion.identity) as GameObject;		
	}
}
