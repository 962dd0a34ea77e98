/*
 * Moves a target craft across the player's 3x3 grid of rail points, matching the player's speed
 * and dodging obstacles. Each Update copies the grid from PlayerPhysics, chooses targetVel from
 * the player's speed and the isNewTarget, KillMode and BoostMode flags, then CalcSpeed sets the
 * forward velocity and eases x and y toward the current cell. FixedUpdate casts a line ahead and,
 * when it newly hits something, AvoidObstacle picks a random unblocked cell and MoveTo steps the
 * indices there one cell at a time, playing turn animations.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TargetPhysics : MonoBehaviour {

	public float smoothTransition = 5f;

	/// <summary>
	/// Lane positions indexed [row, column]; i is the current row and j the column, both starting
	/// at the centre cell (1,1).
	/// </summary>
	public Vector2[,] railPoints = new Vector2[3,3];
	private int i = 1;
	private int j = 1;
	public int spacingX;
	public int spacingY;

	private GameObject target;
	private GameObject targetWingDeflectorL;
	private GameObject targetWingDeflectorR;
	private GameObject targetElevonDeflectorL;
	private GameObject targetElevonDeflectorR;

	public static int targetVel = 585;

	public float avoidDistance;
	public bool rayAheadPrev;
	public bool lineAheadPrev;

	public static bool isNewTarget;

	public virtual void Start () {

		rigidbody.velocity = new Vector3( 0,0, targetVel );
		
		target = GameObject.FindGameObjectWithTag ("TargetObject");
		targetWingDeflectorL = GameObject.FindGameObjectWithTag ("TargetWingDeflectorL");
		targetWingDeflectorR = GameObject.FindGameObjectWithTag ("TargetWingDeflectorR");
		targetElevonDeflectorL = GameObject.FindGameObjectWithTag ("TargetElevonDeflectorL");
		targetElevonDeflectorR = GameObject.FindGameObjectWithTag ("TargetElevonDeflectorR");
	}

	public virtual void Update () {

		GetRailsPoints();
		
		// Once the target is farther ahead than 1000 plus 500 per target shot down, isNewTarget is
		// cleared; example: with 2 shot down the limit is 2000 past the player. Inside the limit
		// nothing changes.
		if (((transform.position.z) <= PlayerPhysics.player.transform.position.z + 1000 +(EnemyRespawn.targetsShotDown*500) ))	{
		}
		else
		{
			isNewTarget = false;
		}
		
		
		if (isNewTarget == true)	{
			// Example: player at 600 gives 1050, so the target moves away until the distance check
			// clears the flag.
			targetVel = (int)(PlayerPhysics.playerVel * 1.75f);
		}
		else if (KillMode.killMode == false)	{
			if (TokenEffects.BoostMode == true)	{
				// Slightly slower than the player, 25 less in boost and 5 less otherwise, so the
				// player closes the gap.
				targetVel = PlayerPhysics.playerVel - 25;
			}
			else
			{
				targetVel = PlayerPhysics.playerVel - 5;
			}
		}
			
		CalcSpeed();
		
	}

	public virtual void FixedUpdate () {
		// Line from the target straight ahead along +z for avoidDistance.
		var lineAhead = Physics.Linecast(transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + avoidDistance));

		// Reacts only on the change from clear to blocked, so one long obstacle triggers a single
		// dodge.
		if (lineAhead != lineAheadPrev)
		{
			if (lineAhead == true)
			{
				AvoidObstacle();
			}
		}
		lineAheadPrev = lineAhead;
	}

	public virtual void AvoidObstacle(){

		// The centre cell is the fallback when every lane is blocked.
		var iM = 1;
		var jM = 1;
		
		ArrayList freeRows = new ArrayList();
		ArrayList freeColumns = new ArrayList();

		for (var k = 0; k < 3; k++)	{
			for (var l = 0; l < 3; l++)	{
			
				// Linecast returns true on a hit; freeRows and freeColumns gather the hit-free cells.
				var spotBlocked = Physics.Linecast(new Vector3(railPoints[k,l].x, railPoints[k,l].y, transform.position.z), new Vector3(railPoints[k,l].x, railPoints[k,l].y, transform.position.z + avoidDistance));
				
				if (!spotBlocked)	{
					freeRows.Add(k);
					freeColumns.Add(l);
				}
			}
		}
		
		if (freeRows.Count != 0 && freeColumns.Count != 0)	{
			// Rows and columns are added in pairs, so one index gives the row and column of the
			// same free cell.
			var pick = Random.Range(0, freeRows.Count);
			iM = (int)freeRows[pick];
			jM = (int)freeColumns[pick];
		}
		
		MoveTo(iM, jM);
	}

	public virtual void MoveTo(int iM, int jM){

		// Each pass moves at most one row and one column; example: from (0,0) to (2,1), the first
		// pass reaches (1,1) and the second (2,1).
		while(i != iM || j != jM)
		{
	   		if(i<iM)
			{
	        	MoveDownOne();
	   		}
			else if(i>iM)
	   		{
	        	MoveUpOne();
	   		}
			
			if(j<jM)
			{
	   			MoveRightOne();
			}
			else if(j>jM)
			{
	   			MoveLeftOne();
			}
		
		}

	}

	public virtual void MoveLeftOne() {

		// Keeps j within 0..2; out of range nothing changes and no animation plays.
		if (j <= 2 && j > 0)	{
	   	 // we move left
	   	 	j--;
	   	 	
	   	 	targetWingDeflectorL.animation.Play("player_wingdeflectL_down");
			targetWingDeflectorR.animation.Play("player_wingdeflectR_up");
			target.animation.Play("player_left");
		
	   }
	}

	public virtual void MoveRightOne() {

		if (j < 2 && j >= 0)	{
	   	 	j++;
	   	 	
	   	 	targetWingDeflectorL.animation.Play("player_wingdeflectL_up");
			targetWingDeflectorR.animation.Play("player_wingdeflectR_down");
			target.animation.Play("player_right");

	   }
	}

	public virtual void MoveDownOne() {

		if (i < 2 && i >= 0)	{
	   	 	i++;
	    
	   	 	targetElevonDeflectorL.animation.Play("player_elevonL_down");
			targetElevonDeflectorR.animation.Play("player_elevonR_down");
			target.animation.Play("player_down");

	    }

	}

	public virtual void MoveUpOne() {

		if (i <= 2 && i > 0)	{
	    	i--;
	    	
	    	targetElevonDeflectorL.animation.Play("player_elevonL_up");
			targetElevonDeflectorR.animation.Play("player_elevonR_up");
			target.animation.Play("player_up");
	    }
	}

	public virtual void CalcSpeed(){

		// Velocity is only along z; sideways motion comes from the lerp, which covers
		// deltaTime*smoothTransition of the remaining gap, about 0.083 per frame at 60 fps with
		// the default 5.
		rigidbody.velocity = new Vector3( 0,0, targetVel );
		
		rigidbody.position =
		
			Vector3.Lerp (
				
				transform.position, 
				
				new Vector3(
					railPoints[i,j].x,
					railPoints[i,j].y,
					transform.position.z),
					
				Time.deltaTime*smoothTransition
				); 
	}

	public virtual void GetRailsPoints(){

		// Copied each frame, so the target follows the player's grid as it changes.
		railPoints[0,0] = PlayerPhysics.railPoints[0,0];
		railPoints[0,1] = PlayerPhysics.railPoints[0,1];
		railPoints[0,2] = PlayerPhysics.railPoints[0,2];
			
		railPoints[1,0] = PlayerPhysics.railPoints[1,0];
		railPoints[1,1] = PlayerPhysics.railPoints[1,1];
		railPoints[1,2] = PlayerPhysics.railPoints[1,2];
		
		railPoints[2,0] = PlayerPhysics.railPoints[2,0];
		railPoints[2,1] = PlayerPhysics.railPoints[2,1];
		railPoints[2,2] = PlayerPhysics.railPoints[2,2];

	}
}
