/*
 * Drifts a shared static offset each frame, sends it to every listed material's _QOffset vector
 * and tilts the PlayerParent object by it. New steps are drawn once each time
 * TerrainGen.activatedSoFar turns even, outside kill mode and the menu. An offset beyond its limit
 * only moves back toward range.
 */
using UnityEngine;

[System.Serializable]
public class DynamicShader : MonoBehaviour {
		public float deltaXLimit;
		public float deltaYLimit;
		
		private float deltaX;
		private float deltaY;
		
		[System.NonSerialized]
		public static Vector2 Offset;
		public Material[] Mats;
		private GameObject playerParentObject;
		private GameObject targetParentObject;
		private bool isDelta = true;

		public virtual void Start() {
			playerParentObject = GameObject.FindGameObjectWithTag("PlayerParent");
			targetParentObject = GameObject.FindGameObjectWithTag("TargetParent");
			Offset.x = -0.05f;
			Offset.y = -0.025f;
			Offset = Vector2.zero;
			deltaX = 0;
			deltaY = 0;
		}
		
		public virtual void Update() {
			if (TerrainGen.activatedSoFar % 2 == 0 && isDelta) {
				if (!KillMode.killMode && !MenuScreen.isMenu && isDelta) {
				// Random.Range with int arguments excludes the upper bound, so the x step is
				// -0.0004, 0 or 0.0004; the y step is a float between -0.0004 and 0.0001.
				deltaX = 0.0004f * Random.Range(-1, 2);
				deltaY = 0.0004f * Random.Range(-1f, 0.25f);
					isDelta = false;
				}
			}
			if (TerrainGen.activatedSoFar % 2 != 0) {
				isDelta = true;
			}
			
			if ((Offset.x > deltaXLimit && deltaX < 0) || (Offset.x < - deltaXLimit && deltaX > 0) || 
				(Offset.x < deltaXLimit && Offset.x > -deltaXLimit && Time.timeScale == 1)) {
				Offset.x += deltaX;
			}
			
			if ((Offset.y > deltaYLimit && deltaY < 0) || (Offset.y < - deltaYLimit && deltaY > 0) || 
				(Offset.y < deltaYLimit && Offset.y > -deltaYLimit && Time.timeScale == 1)) {
				Offset.y += deltaY;
			}
					// Writes raw quaternion components, not Euler angles, each set to half the
					// offset.
					Quaternion rotation = playerParentObject.transform.rotation;
					rotation.z = -0.5f * Offset.x;
					playerParentObject.transform.rotation = rotation;
					rotation = playerParentObject.transform.rotation;
					rotation.y = 0.5f * Offset.x;
					playerParentObject.transform.rotation = rotation;
					rotation = playerParentObject.transform.rotation;
					rotation.x = -0.5f * Offset.y;
					playerParentObject.transform.rotation = rotation;
				
			
			foreach (Material m in Mats) {
				
				if (Time.timeScale == 1) {
					m.SetVector("_QOffset", Offset);
				}
			}

		}
}
