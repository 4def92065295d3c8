using UnityEngine;
using System.Collections;

public class atacar : MonoBehaviour {

	public GameObject temp;
	public GameObject limiteAttack1,limiteAttack2,limiteAttack3,limiteAttack4;
	public Vector3 nm;
	/// <summary>
	/// Bit mask 512, selecting only layer 9 for the raycasts below.
	/// </summary>
	int layerMask = 1 << 9; //converte o 9 em binario. Na hora de achar a tag, ele vai olhar apenas na layer 9
	bool openHitConf;
	int quantColl;
	public GameObject explosao;
	public bool playerMorreu;
	public AudioClip otherClip, blockClip, poofClip;

	void Start () {
	}

	void Update () {
		if (playerMorreu == false) {
			// Right click blocks: the enemy under the cursor is pushed back and stunned, only if a
			// hit zone holds an enemy.
			if (Input.GetMouseButtonDown (1)) {

				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;

			// Cast a ray only against colliders in layer 9.
				if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask)) {
					temp = hit.collider.gameObject;
					// Must run before the check below, since it sets openHitConf.
					ConfirmarColl (); //chama uma funcao, funcao verifica se um dos limites de ataque estao completos, caso estiverem completos abre a condicao para a execucao do golpe

                // Cria um if para verificar se o inimigo tem tag "inimigos" igual ao na hierarquia no inspector na area de nome e tipo do objeto

                    if (temp.CompareTag ("inimigos") && openHitConf == true) {
						// Force is opposite and 80 times the enemy's current velocity, knocking it
						// back along its path.
						nm = temp.GetComponent<Rigidbody> ().velocity;
						temp.GetComponent<Rigidbody> ().AddForce (-(nm * 80));

						AudioSource audio = GetComponent<AudioSource> (); //adiciona o componete audio soucer na variavel audio
						audio.clip = blockClip; //coloca o audio dentro do audio soucer
						audio.volume = 1f; //setta o volume do audio
						audio.Play (); //vai tocar o audio e nn apenas som.

						animInimigo AnimInimigo = temp.GetComponentInChildren<animInimigo> ();
						// Ends the enemy's run loop so its animation falls through to stun.
						AnimInimigo.change = false;
					
						// Freezes the enemy after a third of the Block clip, once the knockback
						// has had time to act.
						StartCoroutine (blockInimigo (GetComponent<Animation> () ["Block"].length / 3, temp));
						
					}
				}
			}

			// Left click attacks: the swing sound plays on any layer-9 hit, the kill only when a
			// zone holds an enemy.
			if (Input.GetMouseButtonDown (0)) {

				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;

			// Cast a ray only against colliders in layer 9.
				if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask)) {
					temp = hit.collider.gameObject;
					ConfirmarColl ();
					AudioSource audio = GetComponent<AudioSource> ();
					audio.clip = otherClip;
					audio.volume = 1f;
					audio.Play ();

                // Cria um if para verificar se o inimigo tem tag "inimigos" igual ao na hierarquia no inspector na area de nome e tipo do objeto 

                    if (temp.CompareTag ("inimigos") && openHitConf == true) {
						// The enemy stops at once, then is destroyed after a quarter of the Attack
						// clip.
						temp.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
					
						StartCoroutine (destruirInimigo (GetComponent<Animation> () ["Attack"].length / 4, temp)); //coroutine para destruir o inimigo depois da animacao


					}
				}
			}
		}
	}

	/// <summary>
	/// Each coroutine keeps the enemy it was started for, as a later click changes temp.
	/// </summary>
	IEnumerator blockInimigo(float waitTime, GameObject inimigo){
		yield return new WaitForSeconds (waitTime);
		if (inimigo.CompareTag ("inimigos") && playerMorreu == false) {
			inimigo.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			animInimigo AnimInimigo = inimigo.GetComponentInChildren<animInimigo> ();
			AnimInimigo.change = false;
		}
	}

	IEnumerator destruirInimigo(float waitTime, GameObject inimigo){
		yield return new WaitForSeconds (waitTime);
		// Skipped once the player has died, so the killer stays in the scene.
		if( inimigo.CompareTag("inimigos") && playerMorreu == false){
			explosao.GetComponent<ParticleSystem> ().Play ();
			// The effect is moved and played on one reused object, 0.4 units above the enemy.
			explosao.GetComponent<Transform>().position = inimigo.GetComponent<Transform>().position + new Vector3(0,0.4f,0);
			Destroy (inimigo);
			CollFalsa ();
			AudioSource audio = explosao.GetComponent<AudioSource> ();
			audio.clip = poofClip;
			audio.volume = 0.7f;
			audio.Play ();
		
		}


	}

	/// <summary>
	/// Checks zones 1 to 4 in order and stops at the first with OpenHit set and an enemy inside;
	/// empty zones have OpenHit cleared.
	/// </summary>
	void ConfirmarColl (){
			ativarAtack limiteAtack = limiteAttack1.GetComponent<ativarAtack> (); //le os valores que tem no script ativarAtack
			openHitConf = limiteAtack.OpenHit; //setta a variavel igual o script
			quantColl = limiteAtack.dentroColl; //setta a variavel igual o script


			if (quantColl < 1) { //validacao
				limiteAtack.OpenHit = false; //reseta o if de colisao, para apenas se um dos outros scripts confirmarem
				openHitConf = false;
			}
			if( openHitConf == false){ //caso o de cima esteja false, le os outros scripts para ver se um deles esta true, e executaria o ataque
				limiteAtack = limiteAttack2.GetComponent<ativarAtack> ();
				openHitConf = limiteAtack.OpenHit;
				quantColl = limiteAtack.dentroColl;
				
				if (quantColl < 1) {
					limiteAtack.OpenHit = false;
					openHitConf = false;
				}
				if( openHitConf == false){
					limiteAtack = limiteAttack3.GetComponent<ativarAtack> ();
					openHitConf = limiteAtack.OpenHit;
					quantColl = limiteAtack.dentroColl;
					
					if (quantColl < 1) {
						limiteAtack.OpenHit = false;
						openHitConf = false;
					}
					if( openHitConf == false){
						limiteAtack = limiteAttack4.GetComponent<ativarAtack> ();
						openHitConf = limiteAtack.OpenHit;
						quantColl = limiteAtack.dentroColl;
						
						if (quantColl < 1) {
							limiteAtack.OpenHit = false;
							openHitConf = false;
						}
					}
				}
			}
	}

	/// <summary>
	/// Called after each kill so a zone's count from a destroyed enemy does not leave it open for
	/// the next spawn.
	/// </summary>
	void CollFalsa(){ //funcao serve para caso o botao de morte(trigger) de na scene com o inimigo dentro da area de morte, o inimigo ao nascer fora aperta-se o botao de ataque
		//que aciona o trigger e nao limpa o colider dentro de Dentro para dar spawn em loop no futuro, a funcao pega a variavel dentro da cena e reseta-a
      ativarAtack limiteAtack = limiteAttack1.GetComponent<ativarAtack> ();
			quantColl = limiteAtack.dentroColl;

			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
			else{
				// Counts are 0 or 1 from ativarAtack, so this decrement brings an occupied zone
				// back to 0.
				limiteAtack.dentroColl--;
			}

			// Repeats the check above with the unchanged value and changes nothing further.
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
		
			limiteAtack = limiteAttack2.GetComponent<ativarAtack> ();
			quantColl = limiteAtack.dentroColl;
			
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
			else{
				limiteAtack.dentroColl--;
			}
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
		
			limiteAtack = limiteAttack3.GetComponent<ativarAtack> ();
			quantColl = limiteAtack.dentroColl;

			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
			else{
				limiteAtack.dentroColl--;
			}
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}

			limiteAtack = limiteAttack4.GetComponent<ativarAtack> ();
			quantColl = limiteAtack.dentroColl;
			
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
			else{
				limiteAtack.dentroColl--;
			}
			if (quantColl < 1) {
				limiteAtack.OpenHit = false;
				limiteAtack.dentroColl = 0;
			}
		}
	}
