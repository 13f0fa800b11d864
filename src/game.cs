/*
 * Spawns the chosen character at a spawn point when the scene starts and holds the run's score in
 * a static field that other scripts increment and read. The static character field selects the
 * prefab, and any value other than dog falls back to the girl.
 */
using UnityEngine;

public class game : MonoBehaviour {

	private GameObject entity;
	public GameObject girl;
	public GameObject dog;

	public Transform spawnPosition;
	public static int score;
	private int prevScore;
	public static menu.character character=0;
	
	// Use this for initialization
	void Start () {
		// The static score would otherwise carry over from the previous run when the scene
		// reloads.
		score = 0;
		prevScore = score;

		CreateCharacter();
	}
	
	// Update is called once per frame
	void Update () {
		if (prevScore != score)
			UpdateScore();
	}

	private void UpdateScore(){
		prevScore = score;
	}

	private void CreateCharacter(){
		Vector3 pos = new Vector3(spawnPosition.position.x, spawnPosition.position.y, 0f);
		switch (character){
			case(menu.character.dog):
				entity = Instantiate(dog, pos, Quaternion.identity) as GameObject;
				break;
			case(menu.character.girl):
				entity = Instantiate(girl, pos, Quaternion.identity) as GameObject;
				break;
			default:
				entity = Instantiate(girl, pos, Quaternion.identity) as GameObject;
				break;
		}
	}

}
