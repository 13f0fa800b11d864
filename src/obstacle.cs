using UnityEngine;

public class obstacle : MonoBehaviour {

	public float speedX=5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position -= new Vector3(speedX * Time.deltaTime, 0,0);
		// Off-screen obstacles are destroyed here so they do not pile up.
		if (transform.position.x < -16f)
			Destroy(gameObject);

	}
}
