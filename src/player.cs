/*
 * A key press or click pushes the player up, and vertical speed is clamped every frame. Score
 * triggers add a point, while obstacles or falling off the play area load the end scene.
 */
using UnityEngine;

public class player : MonoBehaviour {

	public float speedY = 5f;
	public float pushY = 500f;
	public Vector2 minSpeed;
	public Vector2 maxSpeed;
	public AudioClip thrust;

	// Use this for initialization
	private Animator anim;

	void Start () {
		if (GetComponent<Animator>() != null)
			anim = GetComponent<Animator>();
		minSpeed = new Vector2(0, -speedY);
		maxSpeed = new Vector2(0, speedY);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("space")||Input.GetMouseButtonDown(0)){
			// Thrust is ignored at y 6 or above, which caps how high taps can lift the player.
			if (transform.position.y<6)
			Thrust();
		}

		// Clamping replaces the whole velocity, so horizontal speed is zeroed too.
		if (rigidbody2D.velocity.y > speedY)
			rigidbody2D.velocity = maxSpeed;
		if (rigidbody2D.velocity.y < -speedY)
			rigidbody2D.velocity = minSpeed;
		if(transform.position.y < -10)
			GameOver();
		if(transform.position.x < -10)
			GameOver();

		if (anim != null){
			if (rigidbody2D.velocity.y<0)
				anim.SetBool("falling",true);
			else if (rigidbody2D.velocity.y>0)
				anim.SetBool("falling",false);
		}

	}

	private void Thrust(){
		rigidbody2D.AddForce(new Vector2(0, pushY));
		audio.PlayOneShot(thrust);
	}

	void OnTriggerEnter2D(Collider2D collision){
		if (collision.tag == "score") {
				game.score++;
				Destroy(collision.gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "obstacle")
			GameOver();
	}
	
	void GameOver(){
		Application.LoadLevel("end");
	}
}
