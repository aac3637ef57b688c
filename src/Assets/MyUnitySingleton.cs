/*
 * Keeps one instance alive across scene loads; any later copy destroys its own object, and the
 * kept one hides the cursor.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {
	private static MyUnitySingleton instance = null;
	public static MyUnitySingleton Instance{
		get{
			return instance;
		}
	}

	void Awake(){
		if(instance != null && instance != this){
			Destroy(gameObject);
			return;
		}else{
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
		Cursor.visible = false;
	}

	private bool played;
}
