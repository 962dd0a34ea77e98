/*
 * Runs a touch-driven upgrade store that spends a coin balance kept in PlayerPrefs on boost
 * levels, shield levels and one extra life. Start looks up every button, indicator and label by
 * tag, hides the store screen, and loads the three saved levels into static fields. storeEnabled
 * starts false, and every button test in Update requires it to be true. Each Update shows the
 * balance and prices, then checks every touch against each button: a purchase happens on
 * TouchPhase.Began, deducts coins, raises the level and saves it through the Add...Level methods,
 * and Ended restores the button texture. After the touch loop, the boost and shield levels decide
 * how many of five indicator textures show and set the next price.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StoreControl : MonoBehaviour {

	/// <summary>
	/// Static, so shared by every instance; Start finds it by tag and hides it.
	/// </summary>
	public static GameObject storeScreen;
	/// <summary>
	/// Purchase levels mirrored from the PlayerPrefs keys of the same names; Update reads them to
	/// choose indicators and prices.
	/// </summary>
	public static int     boostScore;
	public static int     shieldScore;
	public static int	 lifeScore;
	/// <summary>
	/// Next purchase price, recomputed at the end of each Update from the level, so the cost labels
	/// set near the top of Update show the previous frame's value.
	/// </summary>
	private int           boostCostValue;
	private int           shieldCostValue;
	/// <summary>
	/// Fixed at 1000 in Start.
	/// </summary>
	private int           lifeCostValue;
	public static bool    storeEnabled;
	
	private GUITexture    reset;
	
	private GUITexture    storeBoost1;
	private GUITexture    storeBoost2;
	private GUITexture    storeShield1;
	private GUITexture    storeShield2;	
	private GUITexture    storeLife1;
	private GUITexture    storeLife2;	
	private GUITexture    storeMenu1;
	private GUITexture    storeMenu2;
	
	private GameObject    MenuClick;
	private GameObject    StoreBuy;
	
	private GUIText       storeCoinsBalance;
	
	private GUIText 	  boostCost;
	private GUIText 	  shieldCost;
	
	/// <summary>
	/// a1..a5 show the boost level and b1..b5 the shield level; Update turns on the first N for
	/// level N.
	/// </summary>
	private GUITexture    a1, a2, a3, a4, a5;
	private GUITexture	  b1, b2, b3, b4, b5;
	
	private GUITexture    lifeBar;
	
	/// <summary>
	/// Each tag must find an object, otherwise the .guiTexture or .guiText access on null throws
	/// and the rest of Start does not run.
	/// </summary>
	public virtual void Start() {
		storeScreen = GameObject.FindGameObjectWithTag ("StoreScreen");
		
		reset       = GameObject.FindGameObjectWithTag ("Reset").guiTexture;
		
		storeBoost1 = GameObject.FindGameObjectWithTag ("StoreBoost1").guiTexture;
		storeBoost2 = GameObject.FindGameObjectWithTag ("StoreBoost2").guiTexture;
		storeShield1 = GameObject.FindGameObjectWithTag ("StoreShield1").guiTexture;
		storeShield2 = GameObject.FindGameObjectWithTag ("StoreShield2").guiTexture;
		storeLife1 = GameObject.FindGameObjectWithTag ("StoreLife1").guiTexture;
		storeLife2 = GameObject.FindGameObjectWithTag ("StoreLife2").guiTexture;
		storeMenu1 = GameObject.FindGameObjectWithTag ("StoreMenu1").guiTexture;
		storeMenu2 = GameObject.FindGameObjectWithTag ("StoreMenu2").guiTexture;
		
		storeCoinsBalance = GameObject.FindGameObjectWithTag ("StoreCoinsBalance").guiText;
		
		a1 = GameObject.FindGameObjectWithTag ("a1").guiTexture;
		a2 = GameObject.FindGameObjectWithTag ("a2").guiTexture;
		a3 = GameObject.FindGameObjectWithTag ("a3").guiTexture;
		a4 = GameObject.FindGameObjectWithTag ("a4").guiTexture;
		a5 = GameObject.FindGameObjectWithTag ("a5").guiTexture;
		
		b1 = GameObject.FindGameObjectWithTag ("b1").guiTexture;
		b2 = GameObject.FindGameObjectWithTag ("b2").guiTexture;
		b3 = GameObject.FindGameObjectWithTag ("b3").guiTexture;
		b4 = GameObject.FindGameObjectWithTag ("b4").guiTexture;
		b5 = GameObject.FindGameObjectWithTag ("b5").guiTexture;
		
		lifeBar = GameObject.FindGameObjectWithTag ("LifeBar").guiTexture;
		
		boostCost = GameObject.FindGameObjectWithTag ("BoostCost").guiText;
		shieldCost = GameObject.FindGameObjectWithTag ("ShieldCost").guiText;
		
		MenuClick       = GameObject.FindGameObjectWithTag ("ButtonClick");
		StoreBuy        = GameObject.FindGameObjectWithTag ("StoreBuy");

		storeScreen.active = false;
		
		storeEnabled = false;
		
		// GetInt returns 0 for a missing key, so a first run starts every level at 0.
		boostScore  = PlayerPrefs.GetInt ("boostScore");
		
		shieldScore = PlayerPrefs.GetInt ("shieldScore");
		
		lifeScore = PlayerPrefs.GetInt ("lifeScore");
		
		lifeCostValue = 1000;
		
		// Shown again in Update once the saved lifeScore is at least 1.
		lifeBar.active = false;
		
	}
	
	public virtual void Update () {
		
		// Read from PlayerPrefs every frame, so a change to "coinsAccount" appears on the next
		// frame.
		storeCoinsBalance.text = String.Format ("{0}", PlayerPrefs.GetInt ("coinsAccount"));
		
		boostCost.text = String.Format ("{0}", boostCostValue);
		shieldCost.text = String.Format ("{0}", shieldCostValue);
		
		// Each active touch is tested against every button, so several fingers are handled
		// independently in one frame.
		foreach (Touch touch in Input.touches) {
		
			// MENU BUTTON            
			if (storeMenu1.HitTest(touch.position) && storeEnabled){
				if (touch.phase == TouchPhase.Began) {
			
					storeMenu2.active =  true;
					storeMenu1.active =  false;
					MenuClick.audio.Play();
				}
			
				if (touch.phase == TouchPhase.Ended) {
					// After requesting scene 0 and resetting game state, the store screen is
					// hidden and the menu button texture restored.
					Application.LoadLevel(0);
					ResetGameState.Reset();
				
					storeScreen.active =  false;
					storeMenu2.active =  false;
					storeMenu1.active =  true;
				}
			}
			
			// BOOST BUTTON STORE            
			if (storeBoost1.HitTest(touch.position) && storeEnabled && PlayerPrefs.GetInt ("coinsAccount") - boostCostValue >= 0 && boostScore <= 5){
				// Buys only when the balance covers the price and the level is at most 5; example:
				// 3000 coins at level 1, price 2000, leaves 1000 coins and level 2, whose next
				// price is 4000.
				if (touch.phase == TouchPhase.Began) {
			
					storeBoost2.active =  true;
					storeBoost1.active =  false;
					
					// Re-reads the saved level before incrementing, so the increment starts from
					// the stored value; AddBoostLevel then writes and saves it.
					boostScore = PlayerPrefs.GetInt ("boostScore");
					boostScore++;
					// Deducts the price computed by the previous Update.
					PlayerPrefs.SetInt ("coinsAccount", PlayerPrefs.GetInt ("coinsAccount") - boostCostValue);
				
					AddBoostLevel();
					
					StoreBuy.audio.Play();
					
				}
			
				if (touch.phase == TouchPhase.Ended) {
					
					storeBoost2.active =  false;
					storeBoost1.active =  true;
					
				}
			}
			else {
				// Whenever a touch misses or a condition fails, the unpressed texture is shown
				// again.
				storeBoost1.active =  true;
			}
			
			// SHIELD BUTTON STORE            
			if (storeShield1.HitTest(touch.position) && storeEnabled && PlayerPrefs.GetInt ("coinsAccount") - shieldCostValue >= 0 && shieldScore <= 5){
				// Same flow as the boost button, using the shield key, level and price.
				if (touch.phase == TouchPhase.Began) {
			
					storeShield2.active =  true;
					storeShield1.active =  false;
					
					shieldScore = PlayerPrefs.GetInt ("shieldScore");
					shieldScore++;
					PlayerPrefs.SetInt ("coinsAccount", PlayerPrefs.GetInt ("coinsAccount") - shieldCostValue);
				
					AddShieldLevel();
					
					StoreBuy.audio.Play();
					
				}
			
				if (touch.phase == TouchPhase.Ended) {
					
					storeShield2.active =  false;
					storeShield1.active =  true;
					
				}
			}
			else {
				storeShield1.active =  true;
			}
			
			// LIFE BUTTON STORE            
			if (storeLife1.HitTest(touch.position) && storeEnabled && PlayerPrefs.GetInt ("coinsAccount") - lifeCostValue >= 0 && lifeScore == 0){
				// The life is a single purchase: it is allowed only while lifeScore is 0, sets the
				// level to 1 instead of incrementing, and always costs 1000.
				if (touch.phase == TouchPhase.Began) {
			
					storeLife2.active =  true;
					storeLife1.active =  false;
					
					lifeScore = PlayerPrefs.GetInt ("lifeScore");
					lifeScore = 1;
					PlayerPrefs.SetInt ("coinsAccount", PlayerPrefs.GetInt ("coinsAccount") - lifeCostValue);
				
					AddLifeLevel();
					
					StoreBuy.audio.Play();
					
				}
			
				if (touch.phase == TouchPhase.Ended) {
					
					storeLife2.active =  false;
					storeLife1.active =  true;
					
				}
			}
			else {
				storeLife1.active =  true;
			}
			
			// Checked inside the touch loop, so the bar appears only on a frame with a touch;
			// nothing here hides it again.
			if (PlayerPrefs.GetInt ("lifeScore") >= 1)	{
				lifeBar.active = true;
			}
			
			// RESET BUTTON ONLY FOR TEST            
			if (reset.HitTest(touch.position) && storeEnabled){
				// On release, sets the balance to 20000, zeroes the three levels and "highScore",
				// then reloads the statics from PlayerPrefs.
				if (touch.phase == TouchPhase.Ended) {
					
					PlayerPrefs.SetInt ("coinsAccount", 20000);
					PlayerPrefs.SetInt ("boostScore", 0);
					PlayerPrefs.SetInt ("shieldScore", 0);
					PlayerPrefs.SetInt ("lifeScore", 0);
					PlayerPrefs.SetInt ("highScore", 0);
					
					boostScore = PlayerPrefs.GetInt ("boostScore");
					shieldScore = PlayerPrefs.GetInt ("shieldScore");
					lifeScore = PlayerPrefs.GetInt ("lifeScore");
					
				}
			}
		}
		
		//set boost reps
		if (boostScore == 0)	{
			// Level N shows a1..aN and sets the price to 1000 doubled N times; example: level 3
			// shows three indicators and costs 8000. Levels of 5 and above share the last branch
			// at 32000, and a negative level matches no branch, leaving everything as it was.
			a1.active = false;
			a2.active = false;
			a3.active = false;
			a4.active = false;
			a5.active = false;
			boostCostValue = 1000;
		}	else if (boostScore == 1)	{
			a1.active = true;
			a2.active = false;
			a3.active = false;
			a4.active = false;
			a5.active = false;
			boostCostValue = 2000;
		}	else if (boostScore == 2)	{
			a1.active = true;
			a2.active = true;
			a3.active = false;
			a4.active = false;
			a5.active = false;
			boostCostValue = 4000;
		}	else if (boostScore == 3)	{
			a1.active = true;
			a2.active = true;
			a3.active = true;
			a4.active = false;
			a5.active = false;
			boostCostValue = 8000;
		}	else if (boostScore == 4)	{
			a1.active = true;
			a2.active = true;
			a3.active = true;
			a4.active = true;
			a5.active = false;
			boostCostValue = 16000;
		}	else if (boostScore >= 5)	{
			a1.active = true;
			a2.active = true;
			a3.active = true;
			a4.active = true;
			a5.active = true;
			boostCostValue = 32000;
		}
		
		//SET SHIELD REPS
		if (shieldScore == 0)	{
			// Same table for the shield indicators b1..b5 and shieldCostValue.
			b1.active = false;
			b2.active = false;
			b3.active = false;
			b4.active = false;
			b5.active = false;
			shieldCostValue = 1000;
		}	else if (shieldScore == 1)	{
			b1.active = true;
			b2.active = false;
			b3.active = false;
			b4.active = false;
			b5.active = false;
			shieldCostValue = 2000;
		}	else if (shieldScore == 2)	{
			b1.active = true;
			b2.active = true;
			b3.active = false;
			b4.active = false;
			b5.active = false;
			shieldCostValue = 4000;
		}	else if (shieldScore == 3)	{
			b1.active = true;
			b2.active = true;
			b3.active = true;
			b4.active = false;
			b5.active = false;
			shieldCostValue = 8000;
		}	else if (shieldScore == 4)	{
			b1.active = true;
			b2.active = true;
			b3.active = true;
			b4.active = true;
			b5.active = false;
			shieldCostValue = 16000;
		}	else if (shieldScore >= 5)	{
			b1.active = true;
			b2.active = true;
			b3.active = true;
			b4.active = true;
			b5.active = true;
			shieldCostValue = 32000;
		}
		
	}
	
	/// <summary>
	/// Writes the static level to PlayerPrefs and calls Save to write it to disk at once, so the
	/// caller must update the static first.
	/// </summary>
	public virtual void AddBoostLevel () {
		PlayerPrefs.SetInt ("boostScore", boostScore);
		PlayerPrefs.Save ();
	}
	
	public virtual void AddShieldLevel () {
		PlayerPrefs.SetInt ("shieldScore", shieldScore);
		PlayerPrefs.Save ();
	}
	
	public virtual void AddLifeLevel () {
		PlayerPrefs.SetInt ("lifeScore", lifeScore);
		PlayerPrefs.Save ();
	}
}
