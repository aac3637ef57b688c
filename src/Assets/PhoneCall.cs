/*
 * Rings a phone through static flags shared with the radio, camera and glasses scripts: call shows
 * the screen, and look, which the camera ray sets, shows the prompt.
 */
using UnityEngine;
using System.Collections;

public class PhoneCall : MonoBehaviour {
	public static bool look;
	public static bool call;
	public GameObject HUD;
	public GameObject Screen;
	public static bool phone;
	public bool hospital;

	private GameObject player;
	private bool started;

	void Awake(){
		player = GameObject.Find("Player");
		// A hospital phone rings from the start; any other phone clears the shared call flag.
		if(hospital){
			call = true;
		}else{
			call = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Radio.on && !started){
			StartCoroutine("CallWaiting");
			started = true;
		}
		if(call){
			Screen.SetActive(true);
			if(look){
				HUD.SetActive(true);
				if(!hospital){
					if(Glasses.on) Camera.main.SendMessage("Drop");
				}else{
					if(Input.GetButtonDown("Action")){
						phone = true;
						call = false;
						Destroy(gameObject);
					}
				}
			}else{
				HUD.SetActive(false);
			}
		}else{
			HUD.SetActive(false);
			Screen.SetActive(false);
		}
	}

	/// <summary>
	/// Rings 27 seconds after the radio comes on, then drops any glasses still worn 10 seconds
	/// later.
	/// </summary>
	IEnumerator CallWaiting(){
		yield return new WaitForSeconds(27f);
		call = true;
		yield return new WaitForSeconds(10f);
		if(Glasses.on){
			Camera.main.SendMessage("Drop");
		}
	}

	void OnCollisionEnter(Collision other){
	}
}
