/*
 * Turns the player toward whichever side the mouse points at: each frame a ray from the cursor is
 * cast against layer 8, and a hit collider tagged LadoA to LadoD sets the facing and plays a
 * sound. Nothing runs once playerMorreu is set.
 */
using UnityEngine;

public class seguirMouse : MonoBehaviour {

	/// <summary>
	/// Only bit 8 is set, so the raycast hits layer 8 alone.
	/// </summary>
	int layerMask = 1 << 8; // 8
	public Rigidbody rb;
	public GameObject temp;
	Ray ray;
	public int controle;
	RaycastHit hit;
	public AudioClip otherClip;
	public bool playerMorreu;
	public Vector3 girar = new Vector3 (0, -180, 0);

	void Start () {
		rb = GetComponent<Rigidbody> ();
	}
	
	void Update () {
		if (playerMorreu == false) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask)) {
				temp = hit.collider.gameObject;

				// controle remembers the current side (A 1, B 0, C 2, D 3), so the turn and sound
				// happen once per change, not every frame the cursor rests there.
				if (temp.CompareTag ("LadoA") && controle != 1) {
					controle = 1;
					transform.localEulerAngles = new Vector3 (0, 90, 0);

					AudioSource audio = GetComponent<AudioSource> ();
					audio.clip = otherClip;
					audio.volume = 0.5f;
					audio.Play ();
				}
				if (temp.CompareTag ("LadoB") && controle != 0) {
					controle = 0;
					transform.localEulerAngles = new Vector3 (0, 0, 0);

					AudioSource audio = GetComponent<AudioSource> ();
					audio.clip = otherClip;
					audio.volume = 0.5f;
					audio.Play ();
				}
				if (temp.CompareTag ("LadoC") && controle != 2) {
					controle = 2;
					transform.localEulerAngles = new Vector3 (0, -90, 0);

					AudioSource audio = GetComponent<AudioSource> ();
					audio.clip = otherClip;
					audio.volume = 0.5f;
					audio.Play ();
				}
				if (temp.CompareTag ("LadoD") && controle != 3) {
					controle = 3;
					transform.localEulerAngles = new Vector3 (0, -180, 0);

					AudioSource audio = GetComponent<AudioSource> ();
					audio.clip = otherClip;
					audio.volume = 0.5f;
					audio.Play ();
				}
			}
		}
	}
}
