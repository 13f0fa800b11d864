using UnityEngine;

public class phrase : MonoBehaviour {

	private SpriteRenderer rend;

	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
		// Only shows the sprite when the finished run scored 5 or less.
		if (game.score<=5)
			rend.enabled = true;
		else
			rend.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
