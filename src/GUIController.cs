using UnityEngine;
using System.Collections;

/// <summary>
/// Owns every on-screen layer: main menu, tutorial and info pages, store entry, pause and death
/// screens, rank badges, bonus counter and new-target banner. The static fields are filled in Start
/// and read by other scripts, so they hold nothing until Start has run.
/// </summary>
[System.Serializable]
public class GUIController : MonoBehaviour {
	private GameObject player;
	
	//Booster Buttons
	private GUITexture mainBoosts1;
	private GUITexture mainBoosts2;
	
	//How to Play Buttons
	private GUITexture mainHelp1;
	private GUITexture mainHelp2;
	
	//Info Buttons
	private GUITexture mainInfo1;
	private GUITexture mainInfo2;
	
	//Menu Screen Rank Images
	private GUITexture menuRank1;
	private GUITexture menuRank2;
	private GUITexture menuRank3;
	private GUITexture menuRank4;
	private GUITexture menuRank5;
	private GUITexture menuRank6;
	
	//Rank Upgrade Animator
	private Animation rankUpgrade;
	
	//Menu High Score Text
	private GUIText menuScore;
	private GUIText menuRankText;
	
	//Menu High Score Image
	private GUITexture menuScoreImage;
	
	//Menu Screen Command Texture
	private GUITexture mainTapToPlay; 
	private GUITexture mainTitle; 
	private GUITexture mainBackground; 
	
	//Pause and Death Screens
	private GameObject pauseScreen;
	private GameObject deathScreen;
	private bool pauseEnabled;
	private bool deathEnabled;

	//Resume and Exit Selectors
	private GUITexture pauseResume1;
	private GUITexture pauseResume2;
	
	private GUITexture pauseMenu1;
	private GUITexture pauseMenu2;
	
	//Buttons / Info Based On & Off Main Menu Selection
	[System.NonSerialized]
	public static GUITexture pauseButton;
	[System.NonSerialized]
	public static GUITexture guiHud;
	[System.NonSerialized]
	public static GUIText guiCoinScore;
	[System.NonSerialized]
	public static GUIText guiScore;
	private GUITexture menu;
	
	//Death Buttons
	private GUITexture deathMenu1;
	private GUITexture deathMenu2;
	
	//Target Eliminated Score
	private GUIText deathTargetsEliminated;
	private GUIText deathCoinsCollected;
	
	//Score Tracking
	[System.NonSerialized]
	public static GUIText GUIScore;
	[System.NonSerialized]
	public static int Score;
	
	//Bonus Score HUD
	private GUIText bonusScoreText;
	private GUITexture bonusBG;
	private int bonusScoreMax; 
	[System.NonSerialized]
	public static int bonusScore;
	
	//If Player To Display Info on Death Screen
	[System.NonSerialized]
	public static bool isDeathScreen;
	
	//If New Target Added Notification To Player
	[System.NonSerialized]
	public static GUITexture updateBanner;
	private bool doOnce;
    private float startTime;
    
    //Death Screen Rank Images
	private GUITexture deathRank1;
	private GUITexture deathRank2;
	private GUITexture deathRank3;
	private GUITexture deathRank4;
	private GUITexture deathRank5;
	private GUITexture deathRank6;
	
	//Death Screen High Score Text
	private GUIText deathRankText;
	
	//Test If High Score Has Been Set
    private bool written;
    
	//Test If Main Menu Has Been Set
	private bool menuScreenEnabled;
	
	//Tutorial Texture Buttons
	private GUITexture help1;
	private GUITexture help2;
	private GUITexture help3;
	private GUITexture info;
    
	//Empty Game Object To Call Button Click Audio
	private GameObject MenuClick;
	
	/// <summary>
	/// Looks up every GUI object by tag. FindGameObjectWithTag returns null for a missing tag, and
	/// the following .guiText or .guiTexture access then throws, so each tag here must exist in the
	/// scene. Everything starts hidden and LateUpdate reveals the menu on the first frame, because
	/// menuScreenEnabled and MenuScreen.isMenu are both set true below.
	/// </summary>
	public virtual void Start () {
		//Set Three Seconds Worth Of Bonus Score
		bonusScoreMax = 150;
		bonusScore = bonusScoreMax;
		
		//Find Required GUI Objects
		bonusScoreText = GameObject.FindGameObjectWithTag("BonusScoreText").guiText;
		bonusBG = GameObject.FindGameObjectWithTag("BonusBG").guiTexture;
		menuScore = GameObject.FindGameObjectWithTag("MenuScore").guiText;
		menuScoreImage = GameObject.FindGameObjectWithTag("MenuScoreImage").guiTexture;
		
		mainBoosts1 = GameObject.FindGameObjectWithTag("MainBoosts1").guiTexture;
		mainBoosts2 = GameObject.FindGameObjectWithTag("MainBoosts2").guiTexture;
		
		mainHelp1 = GameObject.FindGameObjectWithTag("MainHelp1").guiTexture;
		mainHelp2 = GameObject.FindGameObjectWithTag("MainHelp2").guiTexture;
		
		mainInfo1 = GameObject.FindGameObjectWithTag("MainInfo1").guiTexture;
		mainInfo2 = GameObject.FindGameObjectWithTag("MainInfo2").guiTexture;
		
		mainTapToPlay = GameObject.FindGameObjectWithTag("MainTapToPlay").guiTexture;
		mainTitle = GameObject.FindGameObjectWithTag("MainTitle").guiTexture;
		mainBackground = GameObject.FindGameObjectWithTag("MainBackground").guiTexture;
		
		player = GameObject.FindGameObjectWithTag("PlayerObject");
		
		pauseScreen = GameObject.FindGameObjectWithTag("PauseScreen");
		deathScreen = GameObject.FindGameObjectWithTag("DeathScreen");
		
		pauseResume1 = GameObject.FindGameObjectWithTag("PauseResume1").guiTexture;
		pauseResume2 = GameObject.FindGameObjectWithTag("PauseResume2").guiTexture;
		
		pauseMenu1 = GameObject.FindGameObjectWithTag("PauseMenu1").guiTexture;
		pauseMenu2 = GameObject.FindGameObjectWithTag("PauseMenu2").guiTexture;
		
		pauseButton = GameObject.FindGameObjectWithTag("GUIPause").guiTexture;
		
		deathMenu1 = GameObject.FindGameObjectWithTag("DeathMenu1").guiTexture;
		deathMenu2 = GameObject.FindGameObjectWithTag("DeathMenu2").guiTexture;
		
		menu = GameObject.FindGameObjectWithTag("MainMenuScreen").guiTexture;
		
		deathTargetsEliminated = GameObject.FindGameObjectWithTag("DeathTargetsEliminated").guiText;
		deathCoinsCollected = GameObject.FindGameObjectWithTag("DeathCoinsCollected").guiText;
		
		GUIScore = GameObject.FindGameObjectWithTag("GUIScore").guiText;
		updateBanner = GameObject.FindGameObjectWithTag("UpdateBanner").guiTexture;
		
		deathRank1 = GameObject.FindGameObjectWithTag("DeathRank1").guiTexture;
		deathRank2 = GameObject.FindGameObjectWithTag("DeathRank2").guiTexture;
		deathRank3 = GameObject.FindGameObjectWithTag("DeathRank3").guiTexture;
		deathRank4 = GameObject.FindGameObjectWithTag("DeathRank4").guiTexture;
		deathRank5 = GameObject.FindGameObjectWithTag("DeathRank5").guiTexture;
		deathRank6 = GameObject.FindGameObjectWithTag("DeathRank6").guiTexture;
		
		deathRankText = GameObject.FindGameObjectWithTag("DeathRankText").guiText;
		
		menuRank1 = GameObject.FindGameObjectWithTag("MenuRank1").guiTexture;
		menuRank2 = GameObject.FindGameObjectWithTag("MenuRank2").guiTexture;
		menuRank3 = GameObject.FindGameObjectWithTag("MenuRank3").guiTexture;
		menuRank4 = GameObject.FindGameObjectWithTag("MenuRank4").guiTexture;
		menuRank5 = GameObject.FindGameObjectWithTag("MenuRank5").guiTexture;
		menuRank6 = GameObject.FindGameObjectWithTag("MenuRank6").guiTexture;
		
		menuRankText = GameObject.FindGameObjectWithTag("MenuRankText").guiText;
		
		rankUpgrade = GameObject.FindGameObjectWithTag("RankUpgrade").animation;
		MenuClick = GameObject.FindGameObjectWithTag("ButtonClick");
		
		//Hide Rank Upgrade Object
		rankUpgrade.active = false;
		
		//Initiaize Pause and Death Screens
		pauseEnabled = false;
		deathEnabled = false;
		
		//Set Game Scope Variables
		isDeathScreen = false;

		//Set Game HUD To Vales
		guiHud = GameObject.FindGameObjectWithTag("GUIHUD").guiTexture;
		// Uses the same tag as GUIScore, so guiScore and GUIScore refer to one object.
		guiScore = GameObject.FindGameObjectWithTag("GUIScore").guiText;
		guiCoinScore = GameObject.FindGameObjectWithTag("GUICoinScore").guiText;
		
		//Set Pause and Death Screens
		pauseScreen.active = false;
		deathScreen.active = false;
		
		mainBoosts1.active = false;
		
		mainTapToPlay.active = false;
		mainTitle.active = false;
		mainBackground.active = false;
		updateBanner.active = false;
		
		doOnce = false;
		
		//Set Tutorial Buttons
		help1 = GameObject.FindGameObjectWithTag("Help1").guiTexture;
		help2 = GameObject.FindGameObjectWithTag("Help2").guiTexture;
		help3 = GameObject.FindGameObjectWithTag("Help3").guiTexture;
		info = GameObject.FindGameObjectWithTag("Info").guiTexture;
		
		//Set Score To Zero and Gui Screen After Initialization 
		Score = 0;
		GUIScore.text = string.Format("{0}", Score);
		
		//Set Start Time To Zero
		startTime = 0;
		
		deathRank1.active = false;
		deathRank2.active = false;
		deathRank3.active = false;
		deathRank4.active = false;
		deathRank5.active = false;
		deathRank6.active = false;
		
		menuRank1.active = false;
		menuRank2.active = false;
		menuRank3.active = false;
		menuRank4.active = false;
		menuRank5.active = false;
		menuRank6.active = false;
		
		written = false;
		
		//Enable Start Screen At Runtime Initialization
		menuScreenEnabled = true;
		MenuScreen.isMenu = true;
		
		menuScore.active = false;
		menuScoreImage.active = false;
		
		help1.active = false;
		help2.active = false;
		help3.active = false;
		info.active = false;
		
	} // End Start
	
	/// <summary>
	/// Runs every frame after all Update calls. Screen state is driven by static flags set
	/// elsewhere, such as isDeathScreen, KillMode.killMode and TargetPhysics.isNewTarget.
	/// </summary>
	public virtual void LateUpdate () {
		//Display Menu HUD
		if(menuScreenEnabled) {
			
			//Displays Start Menu For Every GUI Element 
			if(MenuScreen.isMenu) {
				
				//Reinitialize GUI Map
				pauseButton.active = false;
				guiHud.active = false;
				GUIScore.active = true;
				bonusScoreText.active = false;
				bonusBG.active = false;
				guiCoinScore.active = true;
				
				//Display Main Menu Buttons
				mainBoosts1.active = true;
				mainBoosts2.active = true;
				mainHelp1.active = true;
				mainHelp2.active = true;
				mainInfo1.active = true;
				mainInfo2.active = true;
				mainTapToPlay.active = true;
				mainTitle.active = true;
				mainBackground.active = true;
				menuScore.active = true;
				menuScoreImage.active = true;
				
				//Update Top Menu Score On Initial Start
				CheckAndDisplayRankMenu();
				// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run
				// shows 0 and the Cadet rank.
				menuScore.text = string.Format("{0}", PlayerPrefs.GetInt("highScore"));
				
			} // End isMenu
		} // End menuScreenEnabled
		
		//Display Death HUD
		if (isDeathScreen) {
			//Call Function To Determine High Score
			SetHighScore(Score);
			
			//Call Function To Render Ranks In Death Screen
			CheckAndDisplayRank();
			
			//Reinitialize GUI Map
			deathScreen.active = true;
			deathEnabled = true;
			PlayerPhysics.playerVel = 0;
			ScoreController.coinScore.active = false;
			pauseButton.active = false;
			guiHud.active = false;
			bonusScoreText.active = false;
			bonusBG.active = false;
			GUIScore.active = false;
			ScoreController.fireButton1.active = false;
			ScoreController.fireButton2.active = false;
			deathTargetsEliminated.active = true;
			deathCoinsCollected.active = true;
			updateBanner.active = false;
			
			//Set Animation Targets and Coins To Stored Values
			deathTargetsEliminated.text = string.Format("{0}", Score);
			deathCoinsCollected.text = string.Format("{0}", TokenEffects.coins);
		} // End isDeathScreen
		
		//Main Menu Loop
		foreach(Touch touches in Input.touches) {
			if(mainBoosts1.HitTest(touches.position) && menuScreenEnabled) {
				// Began only swaps to the pressed-state texture and plays the click. The screen
				// change waits for Ended on the same button.
				if(touches.phase == TouchPhase.Began)
				{	mainBoosts1.active = false;
					mainBoosts2.active = true;
					MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	menuScreenEnabled = false;
					
					mainBoosts1.active = false;
					mainBoosts2.active = false;
					
					mainHelp1.active = false;
					mainHelp2.active = false;
					
					mainInfo1.active = false;
					mainInfo2.active = false;
					
					mainTapToPlay.active = false;
					mainTitle.active = false;
					mainBackground.active = false;
					
					pauseButton.active = false;
					guiHud.active = false;
					
					GUIScore.active = false;
					deathTargetsEliminated.active = true;					
					deathCoinsCollected.active = true;
					guiCoinScore.active = false;
					
					menuRank1.active = false;
					menuRank2.active = false;
					menuRank3.active = false;
					menuRank4.active = false;
					menuRank5.active = false;
					menuRank6.active = false;
					menuRankText.active = false;
					
					// Setting storeEnabled also blocks the pause button below while the store is
					// open.
					StoreControl.storeEnabled = true;
					StoreControl.storeScreen.active = true;
					
					menuScore.active = false;
					menuScoreImage.active = false;
				}
				
			} else if(mainHelp1.HitTest(touches.position) && menuScreenEnabled) {
				if(touches.phase == TouchPhase.Began)
				{	mainHelp1.active = false;
					mainHelp2.active = true;
					MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	menuScreenEnabled = false;
					
					mainBoosts1.active = false;
					mainBoosts2.active = false;
					
					mainHelp1.active = false;
					mainHelp2.active = false;
					
					mainInfo1.active = false;
					mainInfo2.active = false;
					
					mainTapToPlay.active = false;
					mainTitle.active = false;
					mainBackground.active = false;
					
					pauseButton.active = false;
					guiHud.active = false;
					
					GUIScore.active = false;
					deathTargetsEliminated.active = true;					
					deathCoinsCollected.active = true;
					guiCoinScore.active = false;
					
					menuRank1.active = false;
					menuRank2.active = false;
					menuRank3.active = false;
					menuRank4.active = false;
					menuRank5.active = false;
					menuRank6.active = false;
					menuRankText.active = false;
					
					menuScore.active = false;
					menuScoreImage.active = false;
					
					help1.active = true;
					
				}
			
			} else if(help1.HitTest(touches.position) && help1.active) {
				if(touches.phase == TouchPhase.Began)
				{	MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	help1.active = false;
					help2.active = true;
				}
				
			} else if(help2.HitTest(touches.position) && help2.active) {
				if(touches.phase == TouchPhase.Began)
				{
					MenuClick.audio.Play();
				} 
				
				if(touches.phase == TouchPhase.Ended)
				{	help2.active = false;
					help3.active = true;
				}
				
			} else if(help3.HitTest(touches.position) && help3.active) {
				if(touches.phase == TouchPhase.Began)
				{
					MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	help3.active = false;
					// Reloading scene 0 runs Start again, which brings back the main menu state.
					Application.LoadLevel(0);
				}
				
			} else if(mainInfo1.HitTest(touches.position) && menuScreenEnabled) {
				if(touches.phase == TouchPhase.Began)
				{	mainInfo1.active = false;
					mainInfo2.active = true;
					MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	menuScreenEnabled = false;
					
					mainBoosts1.active = false;
					mainBoosts2.active = false;
					
					mainHelp1.active = false;
					mainHelp2.active = false;
					
					mainInfo1.active = false;
					mainInfo2.active = false;
					
					mainTapToPlay.active = false;
					mainTitle.active = false;
					mainBackground.active = false;
					
					pauseButton.active = false;
					guiHud.active = false;
					
					GUIScore.active = false;
					deathTargetsEliminated.active = true;					
					deathCoinsCollected.active = true;
					guiCoinScore.active = false;
					
					menuRank1.active = false;
					menuRank2.active = false;
					menuRank3.active = false;
					menuRank4.active = false;
					menuRank5.active = false;
					menuRank6.active = false;
					menuRankText.active = false;
					
					menuScore.active = false;
					menuScoreImage.active = false;
					
					info.active = true;
					
				}
				
			} else if(info.HitTest(touches.position) && info.active) {
				if(touches.phase == TouchPhase.Began)
				{	MenuClick.audio.Play();
				}
				
				if(touches.phase == TouchPhase.Ended)
				{	info.active = false;
					Application.LoadLevel(0);
				}
				
			} else if(Input.touchCount > 0 && menuScreenEnabled) {
				
				//Switch HUD Buttons To All Elements Enabled
				pauseButton.active = true;
				guiHud.active = true;
				
				//Begin Score Increment
				MenuScreen.isMenu = false;
				menuScreenEnabled = false;
				// Moves the camera follow settings from their menu values to the gameplay view.
				SmoothFollow.height = 15;
				SmoothFollow.distance = 40;
				
				mainBoosts1.active = false;
				mainBoosts2.active = false;
				
				mainHelp1.active = false;
				mainHelp2.active = false;
				
				mainInfo1.active = false;
				mainInfo2.active = false;
			
				menuRank1.active = false;
				menuRank2.active = false;
				menuRank3.active = false;
				menuRank4.active = false;
				menuRank5.active = false;
				menuRank6.active = false;
				
				menuRankText.active = false;
				
				mainTapToPlay.active = false;
				mainTitle.active = false;
				mainBackground.active = false;
				
				menuScore.active = false;
				menuScoreImage.active = false;
			}
			
		} // End Main Menu For Loop
		
		//Pause Screen and Death Menu Buttons and Tasks
		foreach(Touch touches in Input.touches) {
			//Pause Button
			if(pauseButton.HitTest(touches.position) && !menuScreenEnabled && !StoreControl.storeEnabled) {
				pauseScreen.active = true;
				pauseEnabled = true;
				// The banner is hidden here because its 1.5 s timeout uses Time.time, which stands
				// still while paused.
				updateBanner.active = false;
				Time.timeScale = 0;
			}
			
			//Pause Resume Touch
			if(pauseResume1.HitTest(touches.position) && pauseEnabled) {
				
				//Touch Began
				if(touches.phase == TouchPhase.Began) {
					
					pauseResume2.active = true;
					pauseResume1.active = false;
					MenuClick.audio.Play();
					
				}
				
				//Touch Ended, Resume Game
				if(touches.phase == TouchPhase.Ended) {
					
					//Hit Detection
					Time.timeScale = 1f;
					pauseEnabled = false;
					pauseScreen.active = false;
					pauseResume2.active = false;
					pauseResume1.active = true;
					
				}
				
			}
			
			//Pause Exit Touch
			if(pauseMenu1.HitTest(touches.position) && pauseEnabled) {
				
				//Touch Began
				if(touches.phase == TouchPhase.Began) {
					
					pauseMenu2.active = true;
					pauseMenu1.active = false;
					MenuClick.audio.Play();
					
				}
				
				//Touch Ended, Return To Main Menu
				if(touches.phase == TouchPhase.Ended) {
					
					//Hit Detection
					Application.LoadLevel(0);
					ResetGameState.Reset();
					
				}
				
			}
			
		} //End Pause Screen For Loop
			
		//Death Screen Touch
		foreach(Touch touches in Input.touches) {
			if(deathMenu1.HitTest(touches.position) && deathEnabled) {
				//Touch Began
				if(touches.phase == TouchPhase.Began) {
					
					deathMenu2.active = true;
					deathMenu1.active = false;
					MenuClick.audio.Play();
					
				}
				
				//Touch Ended, Return To Main Menu
				if(touches.phase == TouchPhase.Ended) {
					
					//Hit Detection
					Application.LoadLevel(0);
					ResetGameState.Reset();
					deathScreen.active = false;
					deathTargetsEliminated.active = false;
					deathCoinsCollected.active = false;
					
				}
			}
			
		} //End Death Screen For Loop
	
		//Bonus Score Gui Enable, Reduce Score Routines
		if(KillMode.killMode) {
			
			//Render Bonus Score HUD
			if(!deathScreen.active) {
				bonusScoreText.active = true;
				bonusBG.active = true;
				bonusScoreText.text = string.Format("{0}", bonusScore);
			} // End deathScreen
			
			//If Bonus Score To Be Reduced
			if(PlayerPhysics.isFired == false) {
				//Reduce Tick Score
				StartCoroutine(ReduceBonusScore());
			} // End isFired
			
		} else {
		
			//Reinitialize Bonus HUD
			bonusScore = bonusScoreMax;
			
			bonusScoreText.active = false;
			bonusBG.active = false;
			
		} // End If KillMode.killMode
		
		//Start Bonus Score Timer, Enable Update Notficiation
		if(TargetPhysics.isNewTarget && doOnce == false) {
			
			//Display Top Rank Congratulations If Applicable
			if(Score > PlayerPrefs.GetInt("highScore")) {
				rankUpgrade.active = true;
				rankUpgrade.animation.Play();
			}
			
			updateBanner.active = true;
			startTime = Time.time;
			doOnce = true;			
			
		} else if(TargetPhysics.isNewTarget == false) {
			doOnce = false;
		}
		
		//Time Check For Banner Display
		if(updateBanner.active) {		
			
			// The banner stays up for 1.5 seconds of scaled time after startTime.
			if((Time.time - startTime) > 1.5) {
				updateBanner.active = false;
			} // End Seconds
			
		} // End updateBanner
		
	} // End LateUpdate
	
	//Countdown Routine For Bonus Level
	public virtual IEnumerator ReduceBonusScore() {
		
		yield return new WaitForSeconds(0.075f);
		
		if(bonusScore > 0) {
			bonusScore--;
		} // End Check Slowing
		
	} // End ReduceBonusScore
	
	//Initialize When New High Score Is Met
    public virtual void SetHighScore(int highScore) {
        //String Name For High Score
        string keyName = "highScore";
        
        //Initial High Score In Player Prefs
        if(PlayerPrefs.HasKey(keyName) == true && written == false && PlayerPrefs.GetInt(keyName) < highScore) 
        {
            PlayerPrefs.SetInt(keyName, highScore);
            written = true;
            
        //Set First High Score
        } else if(PlayerPrefs.HasKey(keyName) == false && written == false) {
            PlayerPrefs.SetInt(keyName, highScore);
            
        }
        
        //Save Score To Player Prefs
        PlayerPrefs.Save();
        
    } // End SetHighScore
    
    //Enable Correct Rank On Death Screen
	public virtual void CheckAndDisplayRank() {
		
		//Display Cadet Ranking If Zero
		if(PlayerPrefs.GetInt("highScore") <= 0) {
			
			deathRank1.active = true;
			deathRankText.text = "Cadet";
		
		//Display Junior Ranking If One or Two
		} else if(PlayerPrefs.GetInt("highScore") == 1 || PlayerPrefs.GetInt("highScore") == 2) {
			deathRank2.active = true;
			deathRankText.text = "Junior Pilot";
		
		//Display Officer Ranking If Three or Four
		} else if(PlayerPrefs.GetInt("highScore") == 3 || PlayerPrefs.GetInt("highScore") == 4) {
			deathRank3.active = true;
			deathRankText.text = "Officer";
			
		//Display Commander Ranking If Five or Six
		} else if(PlayerPrefs.GetInt("highScore") == 5 || PlayerPrefs.GetInt("highScore") == 6) {
			deathRank4.active = true;
			deathRankText.text = "Commander";
			
		//Display Captain Ranking If Seven to Nine
		} else if(PlayerPrefs.GetInt("highScore") >= 7 && PlayerPrefs.GetInt("highScore") <= 9) {
			deathRank5.active = true;
			deathRankText.text = "Captain";
		
		//Display Admiral Ranking If Ten and Above
		} else if(PlayerPrefs.GetInt("highScore") >= 10) {
			deathRank6.active = true;
			deathRankText.text = "Admiral";
		} // End Rank Display Logic
		
	} // End CheckAndDisplayRank
	
	//Enable Correct Rank On Main Menu
	public virtual void CheckAndDisplayRankMenu() {
		
		//Display Cadet Ranking If Zero
		if(PlayerPrefs.GetInt("highScore") <= 0) {
			
			menuRank1.active = true;
			menuRankText.text = "Cadet";
		
		//Display Junior Ranking If One or Two
		} else if(PlayerPrefs.GetInt("highScore") == 1 || PlayerPrefs.GetInt("highScore") == 2) {
			menuRank2.active = true;
			menuRankText.text = "Junior Pilot";
		
		//Display Officer Ranking If Three or Four
		} else if(PlayerPrefs.GetInt("highScore") == 3 || PlayerPrefs.GetInt("highScore") == 4) {
			menuRank3.active = true;
			menuRankText.text = "Officer";
			
		//Display Commander Ranking If Five or Six
		} else if(PlayerPrefs.GetInt("highScore") == 5 || PlayerPrefs.GetInt("highScore") == 6) {
			menuRank4.active = true;
			menuRankText.text = "Commander";
			
		//Display Captain Ranking If Seven to Nine
		} else if(PlayerPrefs.GetInt("highScore") >= 7 && PlayerPrefs.GetInt("highScore") <= 9) {
			menuRank5.active = true;
			menuRankText.text = "Captain";
		
		//Display Admiral Ranking If Ten and Above
		} else if(PlayerPrefs.GetInt("highScore") >= 10) {
			menuRank6.active = true;
			menuRankText.text = "Admiral";
		} // End Rank Display Logic
		
	} // End CheckAndDisplayRankMenu
	
} // End Class
