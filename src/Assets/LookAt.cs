using UnityEngine;

public class LookAt : MonoBehaviour {
	private GameObject player;
	private Transform target;
	// Use this for initialization
	void Start () {
		// An object named Player must exist when Start runs.
		player = GameObject.Find("Player");
		target = player.transform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(target);
	}
}
