/*
 * Runs the level-select screen. It hides the five level dialogs, hooks each level button and the
 * back button, and shows levels two to five or their locked overlays according to PlayerPrefs
 * flags that GameManeger sets when a level is completed. A level button shows its dialog, resets
 * the static hit count, stores the level number in GameManeger.levelNo and loads Scene_001, where
 * every level is played. It also requests a banner and an interstitial ad.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	
	public GameObject levelOne;
	public GameObject levelTwo;
	public GameObject levelThree;
	public GameObject levelFour;
	public GameObject levelFive;
	
	public GameObject lockedTwo;
	public GameObject lockedThree;
	public GameObject lockedFour;
	public GameObject lockedFive;
	
	public GameObject levelOneDialog;
	public GameObject levelTwoDialog;
	public GameObject levelThreeDialog;
	public GameObject levelFourDialog;
	public GameObject levelFiveDialog;
	public GameObject backBtn;
	
	void Start () {
	
		if (audio) {
			// The volume comes from the static MainMenu.volumeVal, which is shared across scene
			// loads.
			audio.volume = MainMenu.volumeVal;
	}	
		levelOneDialog.SetActive(false);
		levelTwoDialog.SetActive(false);
		levelThreeDialog.SetActive(false);
		levelFourDialog.SetActive(false);
		levelFiveDialog.SetActive(false);
		
				// Level one has no locked overlay and can always be selected.
				levelOne.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelOne;
				levelTwo.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelTwo;
				levelThree.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelThree;
				levelFour.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelFour;
				levelFive.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelFive;
				backBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HomeScreen;
		
		
		// GetInt returns 0 for a missing key, so on first run levels two to five show as locked.
		if(PlayerPrefs.GetInt("LevelTwo")==1){
			
			 levelTwo.SetActive(true);
			 lockedTwo.SetActive(false);
		}
		else{
		
			levelTwo.SetActive(false);
			 lockedTwo.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("LevelThree")==1){
			
			 levelThree.SetActive(true);
			 lockedThree.SetActive(false);
		}
		else{
		
			levelThree.SetActive(false);
			 lockedThree.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("LevelFour")==1){
			
			 levelFour.SetActive(true);
			 lockedFour.SetActive(false);
		}
		else{
		
			levelFour.SetActive(false);
			 lockedFour.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("LevelFive")==1){
			
			 levelFive.SetActive(true);
			 lockedFive.SetActive(false);
		}
		else{
		
			levelFive.SetActive(false);
			 lockedFive.SetActive(true);
		}
		
		
		
		GssAdSdk.MelrovikAds.getBanner( "LevelSelection",GssAdSdk.MelrovikAds.BannerTopLeftPosition,true);
		
		
		GssAdSdk.MelrovikAds.getInterestitial("LevelSelection");
		
	}
	
	 void SelectLevelOne(GameObject sender) {
		
		levelOneDialog.SetActive(true);
		
		
		
		// Reset before the load because the static still holds the count from the last game.
		Hit_Body.enemyHitCount=0;
		GameManeger.levelNo =1;
		
		Application.LoadLevel("Scene_001");
	}
	 void SelectLevelTwo(GameObject sender) {
		
		levelTwoDialog.SetActive(true);
		
		
		
		Hit_Body.enemyHitCount=0;
		print("alex"+sender.tag);
		GameManeger.levelNo =2;
		Application.LoadLevel("Scene_001");
		
	}
	 void SelectLevelThree(GameObject sender) {
		
		levelThreeDialog.SetActive(true);
	
		
		Hit_Body.enemyHitCount=0;
		GameManeger.levelNo =3;
		Application.LoadLevel("Scene_001");
		
	}
	 void SelectLevelFour(GameObject sender) {
		
		levelFourDialog.SetActive(true);
		
		
		Hit_Body.enemyHitCount=0;
		GameManeger.levelNo =4;
		Application.LoadLevel("Scene_001");
	}
	 void SelectLevelFive(GameObject sender) {
		
		levelFiveDialog.SetActive(true);
		
		Hit_Body.enemyHitCount=0;
		GameManeger.levelNo =5;
		// Only level five and the back button remove the banner before leaving.
		GssAdSdk.MelrovikAds.destroyBanners();

		Application.LoadLevel("Scene_001");
	
	}
	
	 void HomeScreen(GameObject sender) {
		

		 	GssAdSdk.MelrovikAds.destroyBanners();

		 Application.LoadLevel("MainScreen");
	
	}
}
