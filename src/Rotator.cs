using UnityEngine;

public class Rotator : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Degrees per second on each axis, frame-rate independent through deltaTime.
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
	}
}
