/*
 * Each frame, pins the hair at a fixed offset from its parent. It sets the animator's falling flag
 * when the hair's height drops since the last frame and clears it when the height rises; an
 * unchanged height leaves the flag as it was.
 */
using UnityEngine;

public class hair : MonoBehaviour {

	public Transform parent;
	private float pos;
	private float prevPos;
	private Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		pos = transform.position.y;
		prevPos = pos;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(parent.position.x-.3f, parent.position.y+.5f, parent.position.z);
		pos = transform.position.y;
		if (pos < prevPos){
			anim.SetBool("falling", true);
		} else if (pos > prevPos) {
			anim.SetBool("falling", false);
		}
		prevPos = pos;
	}
}
