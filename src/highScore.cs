using UnityEngine;

public class highScore : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Creates the record key at 0 if it is absent, then saves the current score whenever it beats
	/// the record.
	/// </summary>
	public static int GetHigh(){
		int high=0;
		if(!PlayerPrefs.HasKey("Record"))
			PlayerPrefs.SetInt("Record", 0);
		if(game.score>PlayerPrefs.GetInt("Record"))
			PlayerPrefs.SetInt("Record", game.score);
		high=PlayerPrefs.GetInt("Record");

		return high;
	}

	void OnGUI () {
		this.guiText.text = "Record: " + GetHigh();
	}
}
