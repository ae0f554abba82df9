/*
 * Drives the main menu. Start hides the loading dialog and hooks the play, more games, rate and
 * sign-in buttons. Play shows the loading dialog and loads LevelSelection, the link buttons open
 * URLs held by AdNetworkID_Android, and the sign-in button starts Google Play sign-in.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject playButton;
	public GameObject moreButton;
	public GameObject rateUsButton;
	public GameObject gameCenterButton;
	public GameObject loadingDialog;
	
	/// <summary>
	/// Read by LevelSelection to set its music volume.
	/// </summary>
	public static float volumeVal;
	public GameObject BgSound;
	// Use this for initialization
	void Start () {
		
		
		loadingDialog.gameObject.SetActive(false);
     
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += startGame;
		moreButton.GetComponent<DialogButton>().TouchDown_Click_Event += moreGame;
		rateUsButton.GetComponent<DialogButton>().TouchDown_Click_Event += RateUS;
		gameCenterButton.GetComponent<DialogButton>().TouchDown_Click_Event += GameCenter;
	}
	
	 void startGame(GameObject sender) {
		
		loadingDialog.gameObject.SetActive(true);
		
		Application.LoadLevel("LevelSelection");
		
		print("in start event ::");
		
		// A second load of the same scene is scheduled 1.5 seconds later, hiding the dialog first.
		Invoke("loadLevelSelection",1.5f);
		
	}
	
	void loadLevelSelection(){
		
		
		loadingDialog.gameObject.SetActive(false);
		Application.LoadLevel("LevelSelection");
		
	}
	 void moreGame(GameObject sender) {
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	 void RateUS(GameObject sender) {
		Application.OpenURL(AdNetworkID_Android.Rate_US_URL);
	}
	
	 void GameCenter(GameObject sender) {
		GooglePlayCenterWrapper.Instance();
		
		GooglePlayCenterWrapper.beginSignIn();
	}
}
