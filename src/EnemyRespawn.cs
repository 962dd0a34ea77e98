/*
 * Spawns one enemy per cycle once no enemy is flagged and three seconds have passed since
 * killTime. It resets fire and kill state and adds 100 to player velocity. Four seconds later it
 * places the enemy 30 units above the player and 200 lower in z.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyRespawn : MonoBehaviour {

		[System.NonSerialized]
		public static bool isEnemy = false;
		public GameObject enemy;
		public GameObject player;
		[System.NonSerialized]
		public static float killTime;
		[System.NonSerialized]
		public static int targetsShotDown;

		public virtual void Start() {
			isEnemy = false;
			killTime = 0;
			targetsShotDown = 0;
		}
		
		public virtual void Update() {
			// While the menu is open killTime keeps resetting, so a spawn needs three seconds
			// after leaving it.
			if (MenuScreen.isMenu) {
				isEnemy = false;
				killTime = Time.time;
			}
				if (!isEnemy && !(Time.time - killTime <= 3f)) {
					StartCoroutine(WaitAndInstantiate());
					isEnemy = true;
					PlayerPhysics.isFired = false;
					KillMode.killMode = false;
					killTime = Time.time;
					PlayerPhysics.playerVel += 100;

			}
		}

		public virtual IEnumerator WaitAndInstantiate() {
			TargetPhysics.isNewTarget = true;
			yield return new WaitForSeconds(4);
			Object.Instantiate(enemy, new Vector3(0, player.transform.position.y + 30, player.transform.position.z - 200), Quaternion.identity);
			targetsShotDown++;
		}
}
