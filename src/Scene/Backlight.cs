using UnityEngine;

public class Backlight : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This object is removed the first time glasses are on.
		if(Glasses.on){
			Destroy(gameObject);
		}
	}
}
