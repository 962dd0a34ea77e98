using UnityEngine;

/// <summary>
/// The player's flight: it flies the centre lane at playerVel, and a crash into a solid obstacle
/// opens the death screen unless a shield is up. railPoints are the 3x3 lanes around the start
/// position that the target moves between: row i top to bottom, column j left to right.
/// </summary>
[System.Serializable]
public class PlayerPhysics : MonoBehaviour {
	public int spacingX;
	public int spacingY;
	[System.NonSerialized]
	public static GameObject player;
	[System.NonSerialized]
	public static int playerVel;
	[System.NonSerialized]
	public static bool isFired;
	[System.NonSerialized]
	public static Vector2[,] railPoints = new Vector2[3,3];

	public virtual void Start() {
		player = gameObject;
		playerVel = 600;
		isFired = false;
		Vector3 start = transform.position;
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < 3; j++) {
				railPoints[i,j] = new Vector2(start.x + (j - 1) * spacingX, start.y + (1 - i) * spacingY);
			}
		}
	}

	public virtual void Update() {
		rigidbody.velocity = new Vector3(0, 0, playerVel);
	}

	public virtual void OnCollisionEnter(Collision collision) {
		// The shield makes the player ghostly: obstacles pass through it.
		if (!TokenEffects.ShieldMode) {
			GUIController.isDeathScreen = true;
		}
	}
}
