/*
 * Destroys its game object once that object's particle system has stopped.
 */
using UnityEngine;

[System.Serializable]
public class DestroyMe : MonoBehaviour {
		
		public virtual void Update() {
				if (gameObject.particleSystem.isStopped) {
					Object.Destroy(gameObject);
				}
		}
}
