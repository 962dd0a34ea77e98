/*
 * Handles the player's pickups and the timed effects they start. Start finds the tagged camera,
 * text animation and player shield and boost visuals, hides the visuals and resets the shared
 * static state. OnTriggerEnter reacts to speed boosts, shield boosts and coins: it records when
 * each boost was collected, sets its mode flag and spawns a particle effect. Update then measures
 * the seconds since each pickup against a limit taken from PlayerPrefs, and switches the camera
 * and visuals to match. Pressing Escape quits the application.
 */
using UnityEngine;

[System.Serializable]
public class TokenEffects : MonoBehaviour {
	private GameObject speedBoost;
	private GameObject shieldBoost;
	private GameObject coin;
	/// <summary>
	/// These statics are reset in Start, because static values persist when a scene is reloaded.
	/// </summary>
	[System.NonSerialized] public static bool BoostMode = false;
	[System.NonSerialized] public static bool BoostModeSound = false;
	[System.NonSerialized] public static bool ShieldMode = false;
	private float playerVelInitial;
	private GameObject playerShield;
	private GameObject playerBoost;
	private float currentTime;
	private float speedBoostStart;
	private float shieldBoostStart;
	private Camera camera1;
	public GameObject BoostParticle;
	private GameObject boostParticleClone;
	public GameObject ShieldParticle;
	private GameObject shieldParticleClone;
	public GameObject CoinParticle;
	private GameObject coinParticleClone;
	[System.NonSerialized] public static int coins = 0;
	[System.NonSerialized] public static bool boostWarningOn = false;
	[System.NonSerialized] public static Animation updateText;
	
	public virtual void Start(){
		updateText = GameObject.FindGameObjectWithTag("UpdateText").animation;
		camera1 = (Camera) GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Camera));
		playerShield = GameObject.FindGameObjectWithTag("ShieldPlayer");
		playerBoost = GameObject.FindGameObjectWithTag("BoostPlayer");
		// Both visuals start hidden, and Update shows them only while the matching mode's timer is
		// running.
		playerShield.active = false;
		playerBoost.active = false;
		coins = 0;
		BoostMode = false;
		BoostModeSound = false;
		ShieldMode = false;
		boostWarningOn = false;
		updateText.active = false;
	}
	
	public virtual void Update(){
		currentTime = Time.time;
		if (Input.GetKeyDown (KeyCode.Escape)){ 
			Application.Quit();
		}
		//Change Field of view for camera speed boost
		if (BoostMode){
			//if about two speed increases show
			if (Mathf.Abs(speedBoostStart - Time.time) < (2)*PlayerPrefs.GetInt("boostScore")){
				// A lerp factor of 2*deltaTime moves the field of view a fraction of the way
				// toward 100 each frame, an easing rather than a fixed-length change.
				camera1.fieldOfView = Mathf.Lerp(camera1.fieldOfView, 100, (2)*Time.deltaTime);
				playerBoost.active = true;
			}
			//bar has run out
			if (Mathf.Abs(speedBoostStart - Time.time) > (2)*PlayerPrefs.GetInt("boostScore")){
				camera1.fieldOfView = Mathf.Lerp(camera1.fieldOfView, 80, (2)*Time.deltaTime);
				playerBoost.active = false;
				TokenEffects.BoostModeSound = false;
			}
		}
		//Deactivate shield mode;
		if (ShieldMode){
			playerShield.active = true;
			//set boost warning to start blinking
			if (Mathf.Abs(shieldBoostStart - Time.time) > (2)*PlayerPrefs.GetInt("shieldScore") - 1.1f){
				boostWarningOn = true;
			}
			//set player ghostly and remove warning
			if (Mathf.Abs(shieldBoostStart - Time.time) > (2)*PlayerPrefs.GetInt("shieldScore")){
				playerShield.active = false;
				ShieldMode = false;
				boostWarningOn = false;
			}
		}
	}
	
	public virtual void OnTriggerEnter (Collider collider ){
		//Collect speed boost
		if (collider.gameObject.tag == "SpeedBoost"){
			// Boost pickups are destroyed, whereas coins are only deactivated.
			Destroy(collider.gameObject);
			playerVelInitial = PlayerPhysics.playerVel;
			speedBoostStart = Time.time;
			// The effect spawns 40 units further along z than the pickup, and a coin's effect
			// spawns 50 units further.
			boostParticleClone = (GameObject) Instantiate(BoostParticle, new Vector3(collider.transform.position.x, collider.transform.position.y, collider.transform.position.z + 40), transform.rotation);
			boostParticleClone.GetComponent("ParticleSystem").particleSystem.Play();
			BoostMode = true;
			BoostModeSound = true;
			// The update text plays only when the stored score for this boost is zero.
			if (PlayerPrefs.GetInt("boostScore") == 0){
				updateText.active = true;
				updateText.animation.Play();
			}
		}
		//Collection shield boost
		if (collider.gameObject.tag == "ShieldBoost"){
			Destroy(collider.gameObject);
			shieldBoostStart = Time.time;
			shieldParticleClone = (GameObject) Instantiate(ShieldParticle, new Vector3(collider.transform.position.x, collider.transform.position.y, collider.transform.position.z + 40), transform.rotation);
			shieldParticleClone.GetComponent("ParticleSystem").particleSystem.Play();
			ShieldMode = true;
			if (PlayerPrefs.GetInt("shieldScore") == 0){
				updateText.active = true;
				updateText.animation.Play();
			}
		}
		//Collect Coin
		if (collider.gameObject.tag == "Coin"){
			collider.gameObject.SetActive(false);
			coinParticleClone = (GameObject) Instantiate(CoinParticle, new Vector3(collider.transform.position.x, collider.transform.position.y, collider.transform.position.z + 50), transform.rotation);
			coinParticleClone.GetComponent("ParticleSystem").particleSystem.Play();
			coins++;
		}
	}

}
