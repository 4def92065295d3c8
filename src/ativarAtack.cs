using UnityEngine;

public class ativarAtack : MonoBehaviour {
	public bool OpenHit;
	public int dentroColl;
	public GameObject inimigo;

	/// <summary>
	/// Any collider entering opens the zone; there is no tag check and no exit handler.
	/// </summary>
	void OnTriggerEnter(Collider other) //quando a area colider entrar em contato com os inimigos ele vai setar OpenHit como true
	{
		inimigo = other.gameObject;
		// Set to 1 rather than incremented, so two enemies inside still count as one.
		dentroColl = 1;
		OpenHit = true;
	}
}
