/*
 * Runs one level in the shared game scene. Start resets the static counters that persist across
 * scene loads, turns on a level-dependent number of children of "Planes", hides all but the first
 * seven of them for 25 seconds, and shows the target count. Each frame, Update refreshes the hit
 * readout, shrinks the red bar by heliFiring.hitCountVal, and checks the hit count against the
 * current level's threshold. Reaching that threshold schedules boolCompleteLevel, and an empty bar
 * schedules boolGameOver. Both freeze time, clear objects tagged "doDestroy", request an ad video
 * and wire the dialog buttons to NextLevel, RetryGame or HomeScreen, which restore time and load a
 * scene.
 */
using UnityEngine;
using GssAdSdk;
using System.Collections.Generic;

public class GameManeger : MonoBehaviour {
	
	/// <summary>
	/// Set by LevelSelection before Scene_001 loads; because it is static it survives the load and
	/// chooses the targets and win threshold here.
	/// </summary>
	public static int levelNo;
	public Transform Goal;
	public  Camera gunCam;
	private GunHanddle gunHanddle;
	AudioSource audioSource;

	public GameObject levelComp;
	public GameObject gameOver;
	public GameObject gameTimer;
	public GameObject timerDialog;
	public GameObject loadingDialog;
	public GameObject ScopeImage;
	public GameObject gORetryBtn;
	public GameObject gOHomeBtn;
	public GameObject nLnextLevelBtn;
	public GameObject nLRetryBtn;
	
	public int tempLevelNo;
	
	public AudioClip deadSound;
	public AudioClip levelCompSound;
	public AudioClip levelFailSound;
	
	/// <summary>
	/// Counts filled by planesToSetActive; their sum is the target total shown in planesToHit.
	/// </summary>
	int planesToActive;
	int heliToActive;
	
	/// <summary>
	/// Last seen heliFiring.hitCountVal, so SetScaleX shrinks the bar only when that value changes.
	/// </summary>
	float oldValue;
	
	public GameObject crossHairZoom;
	int tempTime;
	
	public GameObject planesToHit;
	public GameObject planesHitted;
	public Transform cubeBlack;
	
	public Transform cubeRed;

	/// <summary>
	/// Active targets in child order; those at index 7 and above start hidden.
	/// </summary>
	List<GameObject> planesArr=new List<GameObject>();
	
	public bool ifLevel5Comp = true;
	bool playOnce = true;
	/// <summary>
	/// Stays true until the level ends either way; the LevelN checks require it, so a finished
	/// level stops scheduling completion.
	/// </summary>
	bool killedPlayer = true;
	
	

	void Awake(){
		
		gunHanddle = GameObject.Find("Player").GetComponent<GunHanddle>();
	}
	
	void Start() {
		
		if (audio) {
			audioSource = audio;
		}	
		
		Time.timeScale = 1;
		levelComp.SetActive(false);
		gameOver.SetActive(false);
		timerDialog.SetActive(true);
		loadingDialog.SetActive(false);
		
		// Static fields keep their values across scene loads, so a retry or a new level must reset
		// them here.
		Hit_Body.enemyHitCount = 0;
		FPSInputController.pauseBool = false;
		BazerPath.isStopPath1 = false;
		
		
		// Order matters: SetActiveRemainingPlanes collects only what planesToSetActive turned on,
		// and setplanesToHit shows the counts it produced.
		planesToSetActive();
		SetActiveRemainingPlanes();
		setplanesToHit();
		
		cubeRed.renderer.material.mainTexture = Resources.Load("black_bar",typeof(Texture)) as Texture;
		
		crossHairZoom.SetActive(true);
		
		MelrovikAds.destroyBanners();
	}
	

	void setplanesToHit(){
		
		
			   planesHitted.GetComponent<TextMesh>().text=string.Format("{0}",Hit_Body.enemyHitCount);
			   planesToHit.GetComponent<TextMesh>().text=string.Format("{0}",planesToActive+heliToActive);
	}
	
	void SetScaleX(){
		
			
		// Example: a hitCountVal of 0.2 takes 0.2 off the bar's x scale once, and later frames
		// with the same value are skipped.
		if(oldValue==heliFiring.hitCountVal)
		{
			return;
		}
		
		oldValue = heliFiring.hitCountVal;
		cubeRed.transform.localScale -= new Vector3(heliFiring.hitCountVal,0,0);
		
		// A negative width means the bar is spent: it is zeroed, the static is reset and the
		// game-over screen comes 1.5 seconds later.
		if(cubeRed.localScale.x<0){
			
			cubeRed.transform.localScale=new Vector3(0,0,0);
			print("scale is 0 then ");
			
			CancelInvoke("SetScaleX");
			
			heliFiring.hitCountVal=0;
			
			Invoke("boolGameOver",1.5f);
		}
			
	}

	void planesToSetActive(){
		
		
		foreach(Transform item in  GameObject.Find("Planes").transform){
			
			
		   // Levels 1 and 2 ignore tags and stop after the first 2 or 5 children.
		   if(levelNo==1){
				
				planesToActive++;
				print("name of objects "+item.name);
				item.gameObject.SetActive(true);
				if(planesToActive==2){ return; }
				
				}
			   
			 if(levelNo==2){
				
				planesToActive++;
				print("name of objects "+item.name);
				item.gameObject.SetActive(true);
			    if(planesToActive==5){ return; }
				
				}
			   
			   
			   if(levelNo==3)
			   {
				  print("name of objects "+item.name);   
				
					// A helicopter over the cap of 4 falls into the else branch and counts as a
					// plane if fewer than 8 are on, so level 3 gets up to 12 targets, matching
					// LevelThree's threshold of 12.
					if(item.tag=="HelicopterTag"&&heliToActive<4)
					{
						item.gameObject.SetActive(true);
						print("heli count "+heliToActive);
						heliToActive++;
					}
					else if(planesToActive<8) 
					{
						planesToActive++;
						print("planes  count "+planesToActive);
						item.gameObject.SetActive(true);
					}
			   }
			   
			   // Caps of 5 helicopters and 10 planes give up to 15 targets; level 5's caps give up
			   // to 20.
			   if(levelNo==4)
			   {
				  print("name of objects "+item.name);   
					
					if(item.tag=="HelicopterTag"&&heliToActive<5)
					{
						item.gameObject.SetActive(true);
						heliToActive++;
					}
					else if(planesToActive<10) 
					{
						planesToActive++;
						item.gameObject.SetActive(true);
					}
			   }
			   
			   if(levelNo==5)
			   {
				  print("name of objects "+item.name);   
					
					if(item.tag=="HelicopterTag"&&heliToActive<5)
					{
						item.gameObject.SetActive(true);
						heliToActive++;
					}
				
					else if(planesToActive<15) 
					{
						planesToActive++;
						item.gameObject.SetActive(true);
					}
			   }
			   
		}
	}
	
	
	
	
	void SetActiveRemainingPlanes(){
		
		
		foreach(Transform item in  GameObject.Find("Planes").transform){
			
			
			if(item.gameObject.activeSelf){
				
				planesArr.Add(item.gameObject);
			}
		}
		
		
		print("size of array ?? "+planesArr.Count);
		
		// Indices 0 to 6 stay on, so at most seven targets show at first; e.g. 12 active leaves 5
		// hidden.
		if(planesArr.Count>6){
			print("index of item");
			
			
			foreach(GameObject item in planesArr){
				
				
				int index=planesArr.IndexOf(item);
				
				if(index>6){
					
						item.SetActive(false);
				   
				}
			}
		}
		
		// The hidden targets at index 7 and above come back after 25 seconds.
		Invoke("visiblePlanes",25f);
		
	}
	void visiblePlanes(){
		
		foreach(GameObject item in planesArr){
				
				int index=planesArr.IndexOf(item);
				
				if(index>6){
					item.SetActive(true);
				}
			}
	}
	
	void visibleItem(GameObject item){
	
	
		item.SetActive(true);
	}
		
	
	void Update() {
		
			setplanesToHit();
			SetScaleX();
			
		
			  if(levelNo==1){
				
				LevelOne();
				}
			   
			 else if(levelNo==2){
				
				LevelTwo();
				}
			   
			   
			   else if(levelNo==3)
			   {
				LevelThree();
			   }
			   else if(levelNo==4)
			   {
				LevelFour();
			   }
			   else if(levelNo==5)
			   {
				LevelFive();
			   }
			
		
	}
	
	
	void LevelOne(){
		
		// The thresholds 2, 5, 12, 15 and 20 in the LevelN methods equal the largest target counts
		// planesToSetActive can reach.
		if(Hit_Body.enemyHitCount>=2 && killedPlayer){
			
			Invoke("boolCompleteLevel",1.5f);
			
		}
	}
	void LevelTwo(){
		
				if(Hit_Body.enemyHitCount>=5 && killedPlayer){
					
					Invoke("boolCompleteLevel",1.5f);
				}
	}
	void LevelThree(){
		
				if(Hit_Body.enemyHitCount>=12 && killedPlayer){
					
					Invoke("boolCompleteLevel",1.5f);
				}
	}
	void LevelFour(){
		
				if(Hit_Body.enemyHitCount>=15 && killedPlayer){
					
					Invoke("boolCompleteLevel",1.5f);
				}
	}
	void LevelFive(){
		
				if(Hit_Body.enemyHitCount>=20 && killedPlayer){
					Invoke("boolCompleteLevel",1.5f);
				}
	}
	
	void boolGameOver(){
		
		gameOver.SetActive(true);
		ScopeImage.SetActive(false);
		gunHanddle.zoomFinish();
		ifLevel5Comp = false;
		GameOver();
		timerDialog.SetActive(false);
		killedPlayer = false;
		
		if(gunCam!=null){
					// Removing the gun camera component takes the scope view away from behind the
					// dialog.
					Destroy(gunCam);
		}
		
		
		if(playOnce){
		
			audio.PlayOneShot(deadSound);
			playOnce = false;
		}
			
	}
	
	void boolCompleteLevel(){		
		
		// Each level sets the PlayerPrefs flag that LevelSelection reads to unlock the next one.
		if(levelNo==1){
		
			PlayerPrefs.SetInt("LevelTwo",1);
		}
		else if(levelNo==2){
		
			PlayerPrefs.SetInt("LevelThree",1);
		}
		else if(levelNo==3){
		
			PlayerPrefs.SetInt("LevelFour",1);
		}
		else if(levelNo==4){
		
			PlayerPrefs.SetInt("LevelFive",1);
		}
		else if(levelNo==5){
		
			PlayerPrefs.SetInt("LevelFive",1);
		}
		
		ifLevel5Comp = true;
		levelComp.SetActive(true);
		ScopeImage.SetActive(false);
		LevelComplete();
		timerDialog.SetActive(false);
		heliFiring.hitCountVal = 0;
		killedPlayer = false;
		
				
		if(gunCam!=null){
					Destroy(gunCam);
		}
		if(playOnce){
		
			audio.PlayOneShot(levelCompSound);
			playOnce = false;
		}
	}
	
	
	
	
	
	
	
	

	 public void DeleteAll()
	 {
	     // FindObjectsOfType returns only active objects, so inactive tagged objects are not
	     // destroyed.
	     GameObject[] objects = FindObjectsOfType<GameObject>();
	     foreach (GameObject go in objects)
	     {
	         if (go.tag == "doDestroy")
	         {
	          Destroy(go);
	         }

	     }
	 }
	 
	 void LevelComplete(){
		
		DeleteAll();
		
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		
		nLnextLevelBtn.GetComponent<DialogButton>().TouchDown_Click_Event += NextLevel;
		nLRetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryGame;
		
		crossHairZoom.SetActive(false);
		
		GameObject.Find("FPSCamera").audio.Stop();
		
		// With the time scale at 0, physics and Invoke timers stop until a dialog button sets it
		// back to 1.
		Time.timeScale = 0;
		
	}
	 
	void GameOver(){
		
		// PlayDelayed plays the source's own clip after 2 seconds, on top of the fail sound that
		// starts at once.
		audioSource.PlayDelayed(2);
		audioSource.PlayOneShot(levelFailSound);
		
		DeleteAll();
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		
		gORetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryGame;
		gOHomeBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HomeScreen;
		
		
		crossHairZoom.SetActive(false);
		Time.timeScale = 0;
		
		GameObject.Find("FPSCamera").audio.Stop();
	}
	 
	 
	 void NextLevel(GameObject sender) {
		 
		 DeleteAll();
		 loadingDialog.SetActive(true);
		 FPSInputController.pauseBool = false;
		Time.timeScale=1;
		 Application.LoadLevel("LevelSelection");

		 GameObject.Find("FPSCamera").audio.Play();

	}
	 public void RetryGame(GameObject sender) {

		Time.timeScale=1;
		 loadingDialog.SetActive(true);
		Hit_Body.enemyHitCount=0;
		// Reloads this scene, whose Start resets the remaining state.
		Application.LoadLevel(Application.loadedLevel);
		BazerPath.stopItween=false;
		FPSInputController.levelComplete=true;
		 FPSInputController.pauseBool = false;
	
		GameObject.Find("FPSCamera").audio.Play();
	}
	 
	  public void HomeScreen(GameObject sender) {
		 DeleteAll();
		Time.timeScale=1;
	 	loadingDialog.SetActive(true);
		FPSInputController.pauseBool = false;
		 Application.LoadLevel("MainScreen");
		
	}
}
