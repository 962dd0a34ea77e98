using UnityEngine;

[System.Serializable]
public class LoadingController : MonoBehaviour {
	GUITexture splashScreen;
	private bool loading = false;
	
	public virtual void  Start (){
		// Caches the GUITexture of the object tagged "SplashScreen" so that later frames can reuse
		// it.
		splashScreen = GameObject.FindGameObjectWithTag("SplashScreen").guiTexture;
		splashScreen.guiTexture.enabled = true;
	}
	public virtual void  Update (){
		// Sets the splash to enabled again on every frame, so it stays visible until the level
		// changes.
		splashScreen.guiTexture.enabled = true;
		// Time.time counts the seconds since the game started, so the scene at build index 1 loads
		// once 7 seconds have passed.
		if(Time.time>=7){
			Application.LoadLevel(1);
		}
	}
}
