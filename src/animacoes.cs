/*
 * Plays Attack on left click and Block on right click, then returns to Idle after the clip, unless
 * playerMorreu is set.
 */
using UnityEngine;
using System.Collections;

public class animacoes : MonoBehaviour {
	public bool playerMorreu;
	void Update () {
		if (playerMorreu == false) {
			if (Input.GetMouseButtonDown (0)) {
				GetComponent<Animation> ().Play ("Attack");
				GetComponent<Animation> () ["Attack"].speed = 4;
				// At speed 4 the clip runs in a quarter of its length, so this wait matches it.
				StartCoroutine (voltarIdle (GetComponent<Animation> () ["Attack"].length / 4));
			}
			if (Input.GetMouseButtonDown (1)) {
				GetComponent<Animation> ().Play ("Block");
				GetComponent<Animation> () ["Block"].speed = 2;
				StartCoroutine (voltarIdle (GetComponent<Animation> () ["Block"].length / 1));
			}
		}
	}

	IEnumerator voltarIdle(float waitTime){
		yield return new WaitForSeconds (waitTime);
		if (playerMorreu == false) {
			GetComponent<Animation> ().Play ("Idle");
		}
	}
}
