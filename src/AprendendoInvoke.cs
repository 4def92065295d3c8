using UnityEngine;

public class AprendendoInvoke : MonoBehaviour {

    public GameObject alvo;

    void Start()
    {
        // The method is looked up by name, so renaming SpawnarObjeto silently stops the spawn.
        Invoke("SpawnarObjeto", 2); //Invoke para facilitar o spawn de objetos, sendo o primeiro o metodo a ser chamado e o segundo o tempo de  delay
    }

    void Update()
    {
        
    }

    void SpawnarObjeto()
    {
        // Spawns one copy of alvo at (0, 2, 0) with no rotation, two seconds after Start.
        Instantiate(alvo, new Vector3(0, 2, 0), Quaternion.identity);
    }
}
