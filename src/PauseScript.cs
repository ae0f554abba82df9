/*
 * Handles the pause dialog's buttons. Resume sets the time scale back to 1, hides the dialog and
 * brings back the timer, zoom and fire controls and the camera's audio. Retry resets the static
 * hit and path state and reloads the current scene, and home clears objects tagged "doDestroy" and
 * loads MainScreen.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject resumeButtom;
	public GameObject homeButton;
	public GameObject retryButton;
	public GameObject pauseDialog;
	public GameObject timer;
	public GameObject zoomBtn;
	public GameObject fireBtn;
	GameManeger gameManeger = new GameManeger();
	
	// Use this for initialization
	void Start () {
		
		 resumeButtom.GetComponent<DialogButton>().TouchDown_Click_Event += resumeGame;
		 homeButton.GetComponent<DialogButton>().TouchDown_Click_Event += homeScreen;
		 retryButton.GetComponent<DialogButton>().TouchDown_Click_Event += retryScreen;
	}
	
	
	
	   public void resumeGame(GameObject sender){
		
		Time.timeScale=1;
            pauseDialog.SetActive(false);
		    timer.SetActive(true);
		    zoomBtn.SetActive(true);
		    fireBtn.SetActive(true);
			FPSInputController.pauseBool = false;
	
		GameObject.Find("FPSCamera").audio.Play();
	}
	
	   public void retryScreen(GameObject sender){
		Time.timeScale=1;
		Hit_Body.enemyHitCount=0;
		BazerPath.stopItween=false;
		FPSInputController.pauseBool = false;
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	   public void homeScreen(GameObject sender){
		 // DeleteAll only searches the scene by tag, so it uses none of this instance's fields.
		 gameManeger.DeleteAll();
		Time.timeScale=1;
		 Application.LoadLevel("MainScreen");
		
	}
}
