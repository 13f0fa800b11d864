/*
 * Shows one decimal digit of the current or record score through the animator's num integer.
 */
using UnityEngine;

public class numbers : MonoBehaviour {

	public int slot;
	public bool high;

	private int num;
	private Animator anim;
	private int score;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if (high)
			score = highScore.GetHigh();
		else
			score = game.score;
		// Slot picks the digit place. For example, score 1234 in slot 2 gives (1234/100)%10 = 2,
		// and slots outside 0 to 3 keep the previous digit.
		if (slot == 0)
			num = score % 10;
		else if (slot == 1)
			num = (score / 10) % 10;
		else if (slot == 2)
			num = (score / 100) % 10;
		else if (slot == 3)
			num = (score / 1000) % 10;
		anim.SetInteger("num", num);
	}
}
