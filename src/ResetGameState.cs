using UnityEngine;

/// <summary>
/// Called right after Application.LoadLevel(0) when a menu button leaves the game: resets the
/// statics that play changed and that no Start resets.
/// </summary>
public class ResetGameState {
	public static void Reset() {
		TerrainGen.menuTransition = true;
		Time.timeScale = 1;
		TargetPhysics.isNewTarget = false;
		KillMode.killMode = false;
	}
}
