/*
 * Blinks the sprite by toggling its renderer as life grows at rate per second, plays beep once per
 * visible phase, and destroys temp objects after life passes 1.2.
 */
using UnityEngine;

public class flicker : MonoBehaviour {

	SpriteRenderer rend;
	public float rate = 0.5f;
	public bool temp;
	float life = 0f;
	public AudioClip beep;
	bool sound;

    // Use this for initialization
	void Start () {
	
	rend = GetComponent<SpriteRenderer>();
	
	}
	
	// Update is called once per frame
	void Update () {
    
    if(temp && life > 1.2f) {
    	Destroy(gameObject);
    }
    
    life += rate*Time.deltaTime;
    // Each 0.3 of life is half hidden and half shown, so at rate 0.5 the sprite stays off for 0.3
    // seconds, then on for 0.3 seconds.
    if(life % 0.3f > 0.15f) {
    	if(!sound) {
    		if(beep != null)
    		audio.PlayOneShot(beep);
     		sound = true;   		
    	}
    	rend.enabled = true;
    } else {
    	rend.enabled = false;
    	sound = false;
    }   	
	}
}
