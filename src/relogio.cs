using UnityEngine;
using UnityEngine.UI;

public class relogio : MonoBehaviour {
    public Text bestTime, tempo;
    public int minutos, segundos,tempoTotal;
    public float centesimos;

    public bool playerMorreu;
	public Canvas resetCanvas;
	void Start () {
	
        tempo.text = "00:00:00";
		resetCanvas.enabled = false;
	}
	
	
	void Update () {
		if (playerMorreu == false) {
			// Hundredths of a second; each full hundred is a second, and the rest is kept.
			centesimos += Time.deltaTime * 100;
			if (centesimos >= 100) {

				segundos = segundos + 1;
				centesimos -= 100;
			}
			if (segundos >= 60) {
				minutos = minutos + 1;
				segundos = 0;
			}
			if (segundos < 10) {
				// The minutes always get a leading 0, so ten or more minutes show three digits.
				tempo.text = "0" + minutos + ":" + "0" + segundos + ":" + Mathf.Floor (centesimos);
			} else {
				tempo.text = "0" + minutos + ":" + segundos + ":" + Mathf.Floor (centesimos);
			}
		}
		else {
			// Runs every frame after death, rewriting the best-time text and showing the reset
			// canvas.
			bestTime.text = tempo.text;
			resetCanvas.enabled = true;
			// The total in hundredths of a second.
			tempoTotal = ((minutos * 60 + segundos) * 100 + Mathf.FloorToInt (centesimos));
		}
	}

	public void irMenu(){
		Application.LoadLevel ("Menu");
	}
}
