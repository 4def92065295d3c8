using UnityEngine;
using System.Collections;

public class animInimigo : MonoBehaviour {

	public GameObject jogador;
	public bool atacar;
    public bool change = true;

	// Use this for initialization
	void Start () {
        
		// The clip names must match clips on this object's Animation component.
		GetComponent<Animation>().Play ("Mon_T_Run"); //coloca a animacao que você deseja, voce pode pegar o nome de cada animacao olhando nas legendas ou nos frames
		reiniciarAnim ();
	}
	
	// Update is called once per frame
	void Update () {
        
	}

	void reiniciarAnim( ){
		// Re-plays the run clip every seventh of its length, keeping it looping.
		StartCoroutine (animeRun (GetComponent<Animation>() ["Mon_T_Run"].length / 7));
	}

	IEnumerator animeRun(float waitTime){
       // change true means keep running; false stops the loop and picks stun or attack from
       // atacar.
       if(change)
        {
            yield return new WaitForSeconds(waitTime);
            GetComponent<Animation>().Play("Mon_T_Run");
            reiniciarAnim();
        }
       else if(atacar == false)
        {
            GetComponent<Animation>().Play("Mon_T_Stun");
            // After 1.5 s of stun the enemy resumes walking through VoltarAndar.
            Invoke("VoltarAndar", 1.5f);
        }
       else
        {
            GetComponent<Animation>().Play("Mon_T_Attack");
            StartCoroutine(diePlayer(GetComponent<Animation>()["Mon_T_Attack"].length / 4));

        }
        

	}

    void VoltarAndar()
    {
        change = true;
        // Rotation stays frozen and the height is frozen as well.
        GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        GetComponentInParent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionY;
        reiniciarAnim();
    }

	IEnumerator diePlayer(float waitTime){
		yield return new WaitForSeconds (waitTime);
		// Looks the player up by the object name "knight" at attack time.
		jogador = GameObject.Find("knight");
		jogador.GetComponent<Animation> ().Play ("Die");
		GetComponent<Animation> ().Play ("Mon_T_Jump");
	}
}
