using UnityEngine;

/// <summary>
/// Keeps the camera behind and above its target. GUIController raises height and distance to the
/// gameplay view when play begins; the camera eases to them.
/// </summary>
[System.Serializable]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	[System.NonSerialized]
	public static float height;
	[System.NonSerialized]
	public static float distance;
	private float currentHeight;
	private float currentDistance;

	public virtual void Start() {
		// Menu view; the statics outlive a reload and every load starts in the menu.
		height = 5;
		distance = 20;
		currentHeight = height;
		currentDistance = distance;
	}

	public virtual void LateUpdate() {
		currentHeight = Mathf.Lerp(currentHeight, height, 2 * Time.deltaTime);
		currentDistance = Mathf.Lerp(currentDistance, distance, 2 * Time.deltaTime);
		transform.position = target.position + new Vector3(0, currentHeight, -currentDistance);
	}
}
