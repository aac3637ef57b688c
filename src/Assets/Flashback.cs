using UnityEngine;

public class Flashback : MonoBehaviour {
	public GameObject flash;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This only turns flash on; nothing here turns it off.
		if(PhoneCall.phone){
			flash.SetActive(true);		
		}
	}
}
