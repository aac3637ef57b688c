using UnityEngine;

public class GlassesFlare : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flare follows Glasses.on every frame.
		if(Glasses.on){
			GetComponent<LensFlare>().enabled = true;
		}else{
			GetComponent<LensFlare>().enabled = false;
		}
	}
}
