/*
 * Once the game has started, shows the pickup prompt while the camera ray rests on the glasses.
 * Pressing Action within 1 unit sets WearGlasses.wear and removes them.
 */
using UnityEngine;

public class PickUpGlasses : MonoBehaviour {
	public static bool look;
	public GameObject HUD;

	private GameObject player;
	private static PickUpGlasses instance;
	public static PickUpGlasses Instance{
		get{
			return instance;
		}
	}

	void Awake(){
		player = GameObject.Find("Player");
		// The first instance to wake is kept; later copies destroy themselves before use.
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
			return;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Game.start){
			if(look){
				HUD.SetActive(true);
				float distance = Vector3.Distance(player.transform.position, transform.position);
				if(distance<1f){
					if(Input.GetButtonDown("Action")){
						WearGlasses.wear = true;
						Destroy(gameObject);
					}
				}
			}else{
				HUD.SetActive(false);
			}
		}
	}

	void OnCollisionEnter(Collision other){
	}
}
