/*
 * Start hides the extra and tutorial canvases; morePress or pressTutorial shows one of them and
 * switches off the main buttons and logo, and closeMore hides both canvases and restores the main
 * view; PlayGame loads the scene named Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour {
    public Canvas moreCanvas; // Assign in inspector
	public Image logo;
	public Button start;
	public Button more;
	public Canvas tutorial;

	private  void  Start() {
		
		// Get buttons
		moreCanvas = moreCanvas.GetComponent<Canvas>();
		start = start.GetComponent<Button>();
		more = more.GetComponent<Button>();
		
		// Disable menu on start
		moreCanvas.enabled = false;
		tutorial.enabled = false;
	}

	public void morePress() {
		moreCanvas.enabled = true;
		// Only the Button components are switched off, not their GameObjects.
		start.enabled = false;
		more.enabled = false;
		logo.enabled = false;
	}

	public void closeMore() {
		tutorial.enabled = false;
		moreCanvas.enabled = false;
		start.enabled = true;
		more.enabled = true;
		logo.enabled = true;
	}
	
	public void PlayGame() {
		Application.LoadLevel("Main");
	}

	public void pressTutorial() {
		tutorial.enabled = true;
		start.enabled = false;
		more.enabled = false;
		logo.enabled = false;
	}
}
