/*
 * Crossfades to the crawl clip every frame once any movement input has been seen. Its speed
 * follows Vertical, so backward input plays it in reverse and zero input pauses it.
 */
using UnityEngine;

public class PlayerAnimations : MonoBehaviour {
	private bool crawl;

	void Start(){
		GetComponent<Animation>()["BedCrawl"].layer = 1;
		GetComponent<Animation>()["crawl"].layer = 0;
		GetComponent<Animation>()["Wheel"].layer = 0;
		GetComponent<Animation>().Stop();
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetAxis ("Vertical") != 0 || Input.GetAxis ("Horizontal") != 0){
			crawl = true;
		}
		if(crawl){
		GetComponent<Animation>()["crawl"].speed = 1f*Input.GetAxis("Vertical");
			GetComponent<Animation>().CrossFade("crawl");
		}
	}
}
