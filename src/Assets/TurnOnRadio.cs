/*
 * Shows the radio prompt while the camera ray rests on the radio and it is off. Pressing Action
 * then sets Radio.on, and from then on the prompt stays hidden.
 */
using UnityEngine;

public class TurnOnRadio : MonoBehaviour {
	public static bool look;
	public GameObject HUD;
	private GameObject player;

	void Awake(){
		player = GameObject.Find("Player");
	}

	// Update is called once per frame
	void Update () {
		if(!Radio.on){
			if(look){
				HUD.SetActive(true);
				if(Input.GetButtonDown("Action")){
					Radio.on = true;
				}
			}else{
				HUD.SetActive(false);
			}
		}else{
			HUD.SetActive(false);
		}
	}

	void OnCollisionEnter(Collision other){
	}
}
