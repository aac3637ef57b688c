using UnityEngine;

public class Game : MonoBehaviour {
	public static bool start;
	private Vector3 move;
	private float speed = 4f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		move = transform.localPosition;
		// Once started, it slides toward z 0 at 4 units/s and is destroyed past it.
		if(start){
			move.z -= speed*Time.deltaTime;
			if(move.z < 0f){
				Destroy(gameObject);
			}
		}else{
			if(Input.GetButtonDown("Start")){
				start = true;
			}
		}
		transform.localPosition = move;
	}
}
