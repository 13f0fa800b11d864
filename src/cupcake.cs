using UnityEngine;

public class cupcake : MonoBehaviour {

	public GameObject explosion;
	public AudioClip beep;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
	//Play Cupcake Sound	
	AudioSource.PlayClipAtPoint(beep, transform.position);
	
	//Create explosion effect
	Instantiate(explosion,transform.position,Quaternion.identity);
	
	//Award score
	game.score += 1;
	
	//Destroy cupcake effect
	Destroy(gameObject);
	}
}
