using UnityEngine;

/// <summary>
/// Kill mode: the player has the target in its sights. It begins once a target has got ahead and is
/// no longer new, and lasts until EnemyRespawn spawns the next one.
/// </summary>
[System.Serializable]
public class KillMode : MonoBehaviour {
	[System.NonSerialized]
	public static bool killMode;

	public virtual void Update() {
		if (GameObject.FindGameObjectWithTag("TargetObject") != null && !TargetPhysics.isNewTarget && !PlayerPhysics.isFired) {
			killMode = true;
		}
	}
}
