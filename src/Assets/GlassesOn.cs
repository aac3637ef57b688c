/*
 * Two seconds after starting it sets WearGlasses.wear, then 5.5 seconds later shows the black
 * object and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class GlassesOn : MonoBehaviour {
	public GameObject black;
	// Use this for initialization
	void Start () {
		StartCoroutine("End");
	}
	IEnumerator End(){
		yield return new WaitForSeconds(2f);
		WearGlasses.wear = true;
		yield return new WaitForSeconds(5.5f);
		black.SetActive(true);
		Destroy(gameObject);
	}
}
