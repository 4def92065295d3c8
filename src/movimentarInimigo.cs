using UnityEngine;

public class movimentarInimigo : MonoBehaviour {
	public float thrust; //descobre quantas vezes ele vai andar pra frente
	public Rigidbody rb; //pega o nosso inimigo
	private Vector3 velocidade;
	public bool playerMorreu;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		// Pushes every 0.1 s, ten times a second, starting almost immediately.
		InvokeRepeating ("irFrente", 0.001f, 0.1f); //invoke corresponde a uma funcao, ele faz repetir a funcao 10 vezes por segundo
	}

	void irFrente(){
		if (playerMorreu == false) {
			// Force is added every call, so speed keeps growing until drag or a collision limits
			// it.
			rb.AddForce (transform.forward * thrust); //faz o ione andar pra frete na rotacao atual
		}
	}
	

	void Update () {
		

	}
}
