/*
 * Drives global fog from trigger zones: a FogPointA collider starts a fade from white to black and
 * shows the Screen object, and a FogPointB collider fades back and hides it. Each trigger stores
 * resetTime, and Update interpolates from the seconds since then.
 */
using UnityEngine;

[System.Serializable]
public class FogControl : MonoBehaviour {
		public Color fogcolor = Color.white;
		private bool FogB2W;
		private bool FogW2B;
		private float fogStart;
		private float fogEnd;
		public GameObject screen;
		private float resetTime;
		private float newZeroTime;
		
		public virtual void Start() {
			screen = GameObject.FindGameObjectWithTag("Screen");
			screen.renderer.enabled = false;
			fogStart = 700;
			fogEnd = 1400;
			RenderSettings.fogColor = Color.white;
			FogB2W = false;
			FogW2B = false;
			resetTime = 0;
			newZeroTime = Time.time - resetTime;
		}
		
		public virtual void Update() {
			RenderSettings.fogColor = fogcolor;
			RenderSettings.fogStartDistance = fogStart;
			RenderSettings.fogEndDistance = fogEnd;
			newZeroTime = Time.time - resetTime;
			
			if (FogW2B == true && !FogB2W) {
				// Lerp clamps its parameter, so the colour reaches black after one second and
				// fogEnd reaches 1200 after about 1.33 seconds; fogStart stays 700.
				fogcolor = Color.Lerp(Color.white, Color.black, newZeroTime);
				fogStart = Mathf.Lerp(700, 700, 0.75f * newZeroTime);
				fogEnd = Mathf.Lerp(1400, 1200, 0.75f * newZeroTime);
				screen.renderer.enabled = true;
			}
			
			if (FogB2W == true && !FogW2B) {
				// Doubling the elapsed time makes the return to white finish in half a second.
				fogcolor = Color.Lerp(Color.black, Color.white, 2 * newZeroTime);
				fogStart = Mathf.Lerp(700, 700, 2 * newZeroTime);
				fogEnd = Mathf.Lerp(1200, 1400, 2 * newZeroTime);
				screen.renderer.enabled = false;
			}
		}
		
		public virtual void OnTriggerEnter(Collider fogPointStart) {
			if (fogPointStart.gameObject.tag == "FogPointA") {
				FogB2W = false;
				FogW2B = true;
				resetTime = Time.time;
			}
			
			if (fogPointStart.gameObject.tag == "FogPointB") {
				FogB2W = true;
				FogW2B = false;
				resetTime = Time.time;
			}
		}
}
