/*
 * Ends the run when something enters this trigger: it freezes the entering enemy, sets the death
 * flag on the player's attack, animation and aiming scripts and on the clock, turns the enemy's
 * animation to attack and stops the spawner.
 */
using UnityEngine;

public class morrerPlayer : MonoBehaviour {

	public GameObject inimigoAtaque,playerDie,collPlayer,spawn,UI;

	void OnTriggerEnter(Collider other) //se a area de morte que fica na frente do player encostar no inimigo, o player morre
	{
        Debug.Log("morre diabo");
		// No tag is checked, so any entering collider must carry movimentarInimigo, a Rigidbody on
		// itself or a parent, and an animInimigo on itself or a child.
		inimigoAtaque = other.gameObject;
		inimigoAtaque.GetComponent<movimentarInimigo> ().playerMorreu = true;
		inimigoAtaque.GetComponentInParent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		inimigoAtaque.GetComponentInParent<Rigidbody> ().useGravity = false;
		inimigoAtaque.GetComponentInParent<Rigidbody> ().constraints |= RigidbodyConstraints.FreezeRotation;
		playerDie.GetComponent<atacar> ().playerMorreu = true;
		playerDie.GetComponent<animacoes> ().playerMorreu = true;
		playerDie.GetComponent<seguirMouse> ().playerMorreu = true;
		UI.GetComponent<relogio> ().playerMorreu = true;
		animInimigo AnimInimigo = inimigoAtaque.GetComponentInChildren<animInimigo> ();
		AnimInimigo.change = false;
		AnimInimigo.atacar = true;
		SpawnarInimigo SpawnInimigo = spawn.GetComponent<SpawnarInimigo> ();
		SpawnInimigo.playerDead = true;
	}
}
