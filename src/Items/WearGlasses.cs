/*
 * Slides the frame and lens from z 0.39 toward 0 while wear is set. Crossing 0 sets Glasses.on and
 * clears wear, which hides them and parks them at 0.39 again.
 */
using UnityEngine;

public class WearGlasses : MonoBehaviour {

	public float speed = 0.4f;
	private Vector3 move;
	public static bool wear;
	public GameObject Frame;
	public GameObject Glass;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		move = transform.localPosition;
		if(wear){
			Frame.SetActive(true);
			Glass.SetActive(true);
			move.z -= speed*Time.deltaTime;
			if(move.z < 0f){
				Glasses.on = true;
				wear = false;
			}
		}else{
			Frame.SetActive(false);
			Glass.SetActive(false);
			move.z = 0.39f;
		}
		transform.localPosition = move;
	}
}
