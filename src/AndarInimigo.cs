using UnityEngine;

/// <summary>
/// Empty behaviour; enemy movement is done by movimentarInimigo instead.
/// </summary>
public class AndarInimigo : MonoBehaviour {

void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
