using UnityEngine;

/// <summary>
/// Shows the coins of the run and, in kill mode, the fire button that shoots the target down. When
/// the death screen opens the run's coins go to the store's account.
/// </summary>
[System.Serializable]
public class ScoreController : MonoBehaviour {
	[System.NonSerialized]
	public static GUIText coinScore;
	[System.NonSerialized]
	public static GUITexture fireButton1;
	[System.NonSerialized]
	public static GUITexture fireButton2;
	private bool coinsBanked;

	public virtual void Start() {
		coinScore = GameObject.FindGameObjectWithTag("GUICoinScore").guiText;
		fireButton1 = GameObject.FindGameObjectWithTag("FireButton1").guiTexture;
		fireButton2 = GameObject.FindGameObjectWithTag("FireButton2").guiTexture;
		fireButton1.active = false;
		fireButton2.active = false;
	}

	public virtual void Update() {
		coinScore.text = string.Format("{0}", TokenEffects.coins);

		if (KillMode.killMode && !PlayerPhysics.isFired && !GUIController.isDeathScreen) {
			if (!fireButton2.active) {
				fireButton1.active = true;
			}
			foreach (Touch touch in Input.touches) {
				if (fireButton1.HitTest(touch.position)) {
					// Began shows the pressed texture; the shot waits for Ended.
					if (touch.phase == TouchPhase.Began) {
						fireButton1.active = false;
						fireButton2.active = true;
					}
					if (touch.phase == TouchPhase.Ended) {
						Fire();
					}
				}
			}
		} else {
			fireButton1.active = false;
			fireButton2.active = false;
		}

		if (GUIController.isDeathScreen && !coinsBanked) {
			PlayerPrefs.SetInt("coinsAccount", PlayerPrefs.GetInt("coinsAccount") + TokenEffects.coins);
			PlayerPrefs.Save();
			coinsBanked = true;
		}
	}

	/// <summary>
	/// Shoots the target down: one point, and EnemyRespawn queues the next target 3 s later.
	/// </summary>
	public virtual void Fire() {
		PlayerPhysics.isFired = true;
		Destroy(GameObject.FindGameObjectWithTag("TargetObject"));
		GUIController.Score++;
		GUIController.GUIScore.text = string.Format("{0}", GUIController.Score);
		EnemyRespawn.isEnemy = false;
		EnemyRespawn.killTime = Time.time;
	}
}
