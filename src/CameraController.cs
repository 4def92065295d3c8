using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;        // The player object that the camera will follow
    private Vector3 offset;         // The distance between the player and the camera

    // Use this for initialization
    void Start ()
    {
        
        // Initialize the offset to the difference between camera position and player position
        offset = transform.position - player.transform.position;
    }
	
	// LateUpdate is called for once per frame after Update()
	void LateUpdate ()
    {       
        // set the position of the camera to the player position + the initial offset
        transform.position = player.transform.position + offset;
    }
}
