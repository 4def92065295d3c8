/*
 * Spawns enemies on a shrinking timer: each wait of velocidade seconds ends in InimigoAletorio,
 * which clones one of four templates at its start position, shortens velocidade and starts the
 * next wait, until playerDead is set. The clone goes into temp, where somMonster plays a random
 * roar on it later.
 */
using UnityEngine;
using System.Collections;

public class SpawnarInimigo : MonoBehaviour {
	 
	public GameObject inimigoA, inimigoB, inimigoC, inimigoD,temp;
	public float alea, aleaSom;
	public Vector3 blocoPosA, blocoPosB,blocoPosC, blocoPosD;
	public Quaternion rotationA = Quaternion.identity;
	public Quaternion rotationC = Quaternion.identity;
	public Quaternion rotationD = Quaternion.identity;
	public float velocidade = 3;
	public GameObject clone;
	public bool playerDead = false;

	public AudioClip somMontro1, somMontro2, somMontro3, somMontro4, somMontro5;

	void Start () {
		rotationA.eulerAngles = new Vector3 (0, 90, 0);
		rotationC.eulerAngles = new Vector3 (0, -90, 0);
		rotationD.eulerAngles = new Vector3 (0, 180, 0);
		// The start positions are copied once here.
		blocoPosA = inimigoA.GetComponent<Transform> ().position;
		blocoPosB = inimigoB.GetComponent<Transform> ().position;
		blocoPosC = inimigoC.GetComponent<Transform> ().position;
		blocoPosD = inimigoD.GetComponent<Transform> ().position;

		reiniciarSpawn ();
	}

	void reiniciarSpawn(){
		StartCoroutine (esperarSpawn (velocidade));
	}

	IEnumerator esperarSpawn(float waitTime){
		yield return new WaitForSeconds (waitTime);

		InimigoAletorio();
	}

	IEnumerator somMonster(float waitTime){
		yield return new WaitForSeconds (waitTime);
		aleaSom = alea = Mathf.Floor (Random.value* 40);
		if (aleaSom < 10) {
			somMontro2 = somMontro1;
		}
		if (aleaSom >= 10 && aleaSom < 20) {
			somMontro2 = somMontro3;
		}
		if (aleaSom >= 20 && aleaSom < 30) {
			somMontro2 = somMontro4;
		}
		if (aleaSom >= 30) {
			somMontro2 = somMontro5;
		}
		AudioSource audio = temp.GetComponent<AudioSource>();
		audio.volume = 0.2f;
		audio.clip = somMontro2;
		audio.Play ();

	}

	void InimigoAletorio(){
		if (playerDead == false) {
			// alea is a whole number from 0 to 40, as Random.value runs from 0 to 1; each band
			// below covers ten values, and 40 joins the last.
			alea = Mathf.Floor (Random.value * 40);
			if (velocidade > 2.5 && velocidade <= 3) {
				velocidade -= 0.1f;
			}
			// The ranges overlap, so one call can run several steps: at 2.4 the last three apply,
			// 2.4 - 0.05 - 0.02 - 0.008 = 2.322; below 1 none apply.
			if (velocidade >= 2 && velocidade <= 2.5) {
				velocidade -= 0.05f;
			}
			if (velocidade >= 1.5 && velocidade <= 2.5) {
				velocidade -= 0.02f;
			}
			if (velocidade >= 1 && velocidade <= 2.5) {
				velocidade -= 0.008f;
			}
			if (alea < 10) {
				GameObject clone = Instantiate (inimigoA, blocoPosA, rotationA);
				clone.tag = "inimigos";
				temp = clone;
				// somMonster reads temp after its wait, so a spawn within those 1.5 seconds makes
				// it play on the newer clone.
				StartCoroutine (somMonster (1.5f));
			}
			if (alea >= 10 && alea < 20) {
				GameObject clone = Instantiate (inimigoB, blocoPosB, Quaternion.identity);
				clone.tag = "inimigos";
				temp = clone;
				StartCoroutine (somMonster (1.5f));
			}
			if (alea >= 20 && alea < 30) {
				GameObject clone = Instantiate (inimigoC, blocoPosC, rotationC);
				clone.tag = "inimigos";
				temp = clone;
				StartCoroutine (somMonster (1.5f));
			}
			if (alea >= 30) {
				GameObject clone = Instantiate (inimigoD, blocoPosD, rotationD);
				clone.tag = "inimigos";
				temp = clone;
				StartCoroutine (somMonster (1.5f));
			}
			reiniciarSpawn ();
		}

	}
}
