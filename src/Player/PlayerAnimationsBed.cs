using UnityEngine;

public class PlayerAnimationsBed : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any movement input removes this object for good.
		if(Input.GetAxis ("Vertical") != 0 || Input.GetAxis ("Horizontal") != 0){
			Destroy(gameObject);
		}
	}
}
