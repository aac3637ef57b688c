using UnityEngine;

public class CameraRotator : MonoBehaviour
{
	public Transform player;
	private Quaternion targetRotation;
	private float speed = 5;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The direction runs from the player to this object, so it faces away from the player.
		targetRotation = Quaternion.LookRotation (transform.position - player.position);
		// speed*deltaTime is the fraction per frame, e.g. 5*0.02 = 0.1.
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, speed * Time.deltaTime);
	}
}
