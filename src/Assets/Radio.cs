using UnityEngine;

public class Radio : MonoBehaviour {
	public static bool on;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(on){
			// The clip restarts whenever it ends, so it loops while on.
			if(!GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
