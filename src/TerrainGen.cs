using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TerrainGen : MonoBehaviour {
	//Variables that generate platforms linear in space, random in regards to order
	public int numberOfPlatformsAhead = 5; //number of platforms to be active at once
	public int numberOfPlatformsRepeats = 3; //the number of times each platform needs to be repeated
	public Transform player; //the player (used to deactivate and store platforms behind the player)
	public float cameraThreshold = 10;
	public int maxTokenPaths; //number of paths maximum
	private bool isSpawned;

	[System.NonSerialized] public static int activatedSoFar;
	//Terrain Family Design
	public GameObject[] familyOneTerrains;
	public GameObject[] familyTwoTerrains;
	public GameObject[] familyThreeTerrains;
	public GameObject[] destroyPoints;

	//Terrain State Changes
	public int familyOneStateChange;
	public int familyTwoStateChange;
	public int familyThreeStateChange;

	//Menu Booleans
	[System.NonSerialized] public static bool menuTransition = true;
	private bool familyOneOn = true;
	private bool familyTwoOn = false;
	private bool familyThreeOn = false;

	public Queue platformQueue;
	//Create platform arrays to work as a queue for terrain generation
	public GameObject[]  terrainPoolOne;
	public GameObject[]  terrainPoolTwo;
	public GameObject[]  terrainPoolThree;

	public virtual void  Awake (){
		//Ensure that the random draw always finds an inactive platform: it reaches length - 2*repeats - 1 indices, and lookahead + 1 platforms stay laid at each spawn
		if (numberOfPlatformsAhead > numberOfPlatformsRepeats*(familyOneTerrains.Length - 2) - 3)  numberOfPlatformsAhead = numberOfPlatformsRepeats*(familyOneTerrains.Length - 2) - 3;
		//Store platforms in an array to oscillate through during gameplay
		terrainPoolOne = new GameObject[numberOfPlatformsRepeats*familyOneTerrains.Length];
		// Shared across all three pools, so every instance starts at its own z, 10 units apart.
		int terrainIndex = 0;

		for (int i = 0; i < familyOneTerrains.Length; i++){
			for (int j = 0; j < numberOfPlatformsRepeats; j++){
				GameObject newGround = (GameObject) Instantiate(familyOneTerrains[i], new Vector3(player.transform.position.x, 0, player.transform.position.z + 10*(terrainIndex)), Quaternion.Euler(0, 0, 0));
				// Copies of prefab i sit together at indices repeats*i to repeats*i+repeats-1.
				// Index 0 and the last index act as each family's entry and exit platforms.
				terrainPoolOne[numberOfPlatformsRepeats*i + j] = newGround;
				terrainPoolOne[numberOfPlatformsRepeats*i + j].active = false;
				terrainIndex++;
			}
		}

		terrainPoolTwo = new GameObject[numberOfPlatformsRepeats*familyTwoTerrains.Length];
		
		for (int i = 0; i < familyTwoTerrains.Length; i++){
			for (int j = 0; j < numberOfPlatformsRepeats; j++){
				GameObject newGround = (GameObject) Instantiate(familyTwoTerrains[i], new Vector3(player.transform.position.x, 0, player.transform.position.z + 10*(terrainIndex)), Quaternion.Euler(0, 0, 0));
				terrainPoolTwo[numberOfPlatformsRepeats*i + j] = newGround;
				terrainPoolTwo[numberOfPlatformsRepeats*i + j].active = false;
				terrainIndex++;
			}
		}

		terrainPoolThree = new GameObject[numberOfPlatformsRepeats*familyThreeTerrains.Length];
		
		for (int i = 0; i < familyThreeTerrains.Length; i++){
			for (int j = 0; j < numberOfPlatformsRepeats; j++){
				GameObject newGround = (GameObject) Instantiate(familyThreeTerrains[i], new Vector3(player.transform.position.x, 0, player.transform.position.z + 10*(terrainIndex)), Quaternion.Euler(0, 0, 0));
				terrainPoolThree[numberOfPlatformsRepeats*i + j] = newGround;
				terrainPoolThree[numberOfPlatformsRepeats*i + j].active = false;
				terrainIndex++;
			}
		}
		isSpawned = true;
	}

	//Spawn the first two platforms in.
	public virtual void  Start (){
		// This is static, so it is reset here or a reloaded scene would resume the old family
		// cycle.
		activatedSoFar = 0;

		GameObject tempPlat1 = terrainPoolOne[0];
		// Activated before the search below, because FindGameObjectsWithTag only returns active
		// objects. A platform's destroy points count only while it is active.
		tempPlat1.active = true;
		GameObject tempPlat2 = terrainPoolOne[1];
		destroyPoints = GameObject.FindGameObjectsWithTag("DestroyPoint");
		tempPlat1.transform.position = new Vector3(player.transform.position.x, 0, player.transform.position.z);
		// The second platform is activated only once placed, so the search finds the first one's end.
		tempPlat2.transform.position = destroyPoints[FindFurthest()].transform.position;
		tempPlat2.active = true;
	}

	//Randomly generate platforms when spawned.
	public virtual void Update () {
		// Refreshed every frame, since activating or retiring platforms changes which destroy
		// points exist.
		destroyPoints = GameObject.FindGameObjectsWithTag("DestroyPoint");

		GameObject tempPlatform;

		if (MenuScreen.isMenu && !isSpawned){
			// In the menu nothing is deactivated. The nearest platform is moved to the far end
			// instead.
			destroyPoints[FindClosest()].gameObject.transform.parent.position = destroyPoints[FindFurthest()].transform.position;
			isSpawned = true;
		}
		else if (!MenuScreen.isMenu && menuTransition){
			// Runs once when play begins, filling the lookahead from pool one.
			PopulateTerrainPoolOne();
			menuTransition = false;
		}
		else if (!MenuScreen.isMenu && !menuTransition){

			// Must run before the branches below, which each need exactly one family flag set.
			UpdateFamilyState();
			//Transition Point Platforms Family One(just in case the player ends up too fast for the other conditions - though that may not matter (FindClosest can be as greedy as its conditions are
			if (!isSpawned && familyOneOn && !familyThreeOn && !familyTwoOn){
				// The activation that reaches familyOneStateChange uses the pool's last platform.
				// With a value of 10, that is when activatedSoFar is 9.
				if (familyOneStateChange == (activatedSoFar + 1))
					tempPlatform = terrainPoolOne[terrainPoolOne.Length - 1];
				else if (activatedSoFar == 1)
					tempPlatform = terrainPoolOne[0];
				else{ 
				//Randomly ge a platform not front or back (grab array.length - numberOfPlatformsRepeats - 1 so that our transition platforms don't appear in the middle of the map)
					tempPlatform = terrainPoolOne[Random.Range(numberOfPlatformsRepeats, terrainPoolOne.Length - numberOfPlatformsRepeats - 1)];
					// Retries until an inactive platform turns up. The drawn index range must hold
					// at least one inactive platform, or this never ends.
					while (tempPlatform.active)
						tempPlatform = terrainPoolOne[Random.Range(numberOfPlatformsRepeats, terrainPoolOne.Length - numberOfPlatformsRepeats - 1)];
				}

				// The furthest active destroy point marks the end of the current track.
				tempPlatform.transform.position = destroyPoints[FindFurthest()].transform.position;
				tempPlatform.active = true;

				GenerateTokens(tempPlatform);

				isSpawned = true;
				activatedSoFar++;
			}
			//Transition Point Platforms Family Two
			else if (!isSpawned && familyTwoOn && !familyOneOn && !familyThreeOn){
				// Family two's exit platform. Its entry platform is used when activatedSoFar
				// equals familyOneStateChange, its first activation.
				if (familyTwoStateChange + familyOneStateChange == (activatedSoFar + 1))
					tempPlatform = terrainPoolTwo[terrainPoolTwo.Length - 1];
				else if (familyOneStateChange == activatedSoFar)
					tempPlatform = terrainPoolTwo[0];
				else{
					tempPlatform = terrainPoolTwo[Random.Range(numberOfPlatformsRepeats, terrainPoolTwo.Length - numberOfPlatformsRepeats - 1)];
					while (tempPlatform.active)
						tempPlatform = terrainPoolTwo[Random.Range(numberOfPlatformsRepeats, terrainPoolTwo.Length - numberOfPlatformsRepeats - 1)];
				}

				tempPlatform.transform.position = destroyPoints[FindFurthest()].transform.position;
				tempPlatform.active = true;
				
				GenerateTokens(tempPlatform);
				isSpawned = true;
				activatedSoFar++;
			}
			//Transition Point Platforms Family Three
			else if (!isSpawned && familyThreeOn && !familyOneOn && !familyTwoOn){
				// Same pattern for family three, whose range ends at the sum of all three state
				// changes.
				if (familyTwoStateChange + familyOneStateChange + familyThreeStateChange == (activatedSoFar + 1))
					tempPlatform = terrainPoolThree[terrainPoolThree.Length - 1];
				else if (familyTwoStateChange + familyOneStateChange == activatedSoFar)
					tempPlatform = terrainPoolThree[0];
				else{
					tempPlatform = terrainPoolThree[Random.Range(numberOfPlatformsRepeats, terrainPoolThree.Length - numberOfPlatformsRepeats - 1)];
					while (tempPlatform.active)
						tempPlatform = terrainPoolThree[Random.Range(numberOfPlatformsRepeats, terrainPoolThree.Length - numberOfPlatformsRepeats - 1)];
				}

				tempPlatform.transform.position = destroyPoints[FindFurthest()].transform.position;
				tempPlatform.active = true;
				
				GenerateTokens(tempPlatform);
				isSpawned = true;
				activatedSoFar++;
			}
		}
	}

	//Destroys platform behinds player when it is sufficiently far away and sets new platform to false to randomly spawn
	public virtual void  LateUpdate (){
		//If it is only the menu scene - no platforms should be deactivated
		if (MenuScreen.isMenu){ 
			// Example: with the closest destroy point at z 50 and cameraThreshold 10, this
			// triggers once the player passes z 60.
			if(!((player.transform.position.z <= destroyPoints[FindClosest()].transform.position.z + cameraThreshold))){
				isSpawned = false; //create new platform when we are in deactivated mode
			}
		}
		//Else when gameplay is on
		else if (!((player.transform.position.z <= destroyPoints[FindClosest()].transform.position.z + cameraThreshold))){
			// Deactivating the parent returns the platform to its pool for reuse.
			destroyPoints[FindClosest()].gameObject.transform.parent.active = false;
			isSpawned = false; //create new platform when we are in deactivated mode
		}
	}
	
	//Look for furthest destroy point from player
	//Looks at array of destroy points and performs vector distance
	public virtual int  FindFurthest (){
		destroyPoints = GameObject.FindGameObjectsWithTag("DestroyPoint");
		
		//Set Initial values to first point in that collection
		float currentFurthestPoint = Vector3.Distance(player.transform.position, destroyPoints[0].transform.position);
		// Index 0 is the starting answer whatever its state. A later point replaces it only if it
		// is farther and active.
		int currentFurthestIndex = 0;
		
		//Iterate through array of platforms to select the one that is furthest from player
		for(int i = 1; i < destroyPoints.Length; i++){
			float currentHoldPoints = Vector3.Distance(player.transform.position, destroyPoints[i].transform.position);
			if(currentHoldPoints > currentFurthestPoint && destroyPoints[i].active){
				currentFurthestPoint = currentHoldPoints;
				currentFurthestIndex = i;
			}
		}
		return currentFurthestIndex;
	}
	
	public virtual int  FindClosest (){
		destroyPoints = GameObject.FindGameObjectsWithTag("DestroyPoint");

		//Set Initial values to first point in that collection
		float currentClosestPoint = Vector3.Distance(player.transform.position, destroyPoints[0].transform.position);
		// Index 0 is the starting answer whatever its state. A later point replaces it only if it
		// is nearer and active.
		int currentClosestIndex = 0;
		
		//Iterate through array of platforms to select the one that is closest to player
		for(int i = 1; i < destroyPoints.Length; i++){
			float currentHoldPoints = Vector3.Distance(player.transform.position, destroyPoints[i].transform.position);
			if(currentHoldPoints < currentClosestPoint && destroyPoints[i].active){
				currentClosestPoint = currentHoldPoints;
				currentClosestIndex = i;
			}
		}
		return currentClosestIndex;
	}

	public virtual void  PopulateTerrainPoolOne (){
		for (int i=0; i < numberOfPlatformsAhead; i++){
			// Int Random.Range excludes the upper bound. With 12 platforms and 3 repeats this
			// draws indices 3 to 7, never the entry or exit platforms.
			GameObject tempPlatform = terrainPoolOne[Random.Range(numberOfPlatformsRepeats, terrainPoolOne.Length - numberOfPlatformsRepeats - 1)];
			while (tempPlatform.active)
				tempPlatform = terrainPoolOne[Random.Range(numberOfPlatformsRepeats, terrainPoolOne.Length - numberOfPlatformsRepeats - 1)];
			
			destroyPoints = GameObject.FindGameObjectsWithTag("DestroyPoint");
			// The platform placed in the previous pass is now active and counted, so each new one
			// goes further out.
			tempPlatform.transform.position = destroyPoints[FindFurthest()].transform.position;
			tempPlatform.active = true;
			GenerateTokens(tempPlatform);
			
			activatedSoFar++;
		}
	}
	
	//Updates the Family State to prevent terrain from infinitely growing in one place
	public virtual void UpdateFamilyState(){
		//Used for Current Terrain State
		if (activatedSoFar < familyOneStateChange){
			// Example with state changes 10, 8 and 6: counts 0 to 9 use family one, 10 to 17
			// family two, and 18 to 23 family three. At 24 the count resets to 1, not 0, so the
			// next spawn takes pool one's entry platform.
			familyOneOn = true;
			familyTwoOn = false;
			familyThreeOn = false;
		}
		else if (activatedSoFar >= familyOneStateChange && activatedSoFar < familyTwoStateChange + familyOneStateChange){
			familyOneOn = false;
			familyTwoOn = true;
			familyThreeOn = false;
		}

		else if (activatedSoFar >= familyTwoStateChange + familyOneStateChange && activatedSoFar < familyOneStateChange + familyThreeStateChange + familyTwoStateChange){
			familyOneOn = false;
			familyTwoOn = false;
			familyThreeOn = true;
		}
		//Used to Reset State Once going through all three platforms
		else{
			activatedSoFar = 1;
			familyOneOn = true;
			familyTwoOn = false;
			familyThreeOn = false;
		}
	}
	
	//Generate Tokens on platform
	public virtual void GenerateTokens(GameObject tempPlat){
		// The upper bound is excluded, so the start is 0 to maxTokenPaths-1. At most maxTokenPaths
		// minus that start tokens turn on, and none when maxTokenPaths is 0.
		int currentTokenPaths = Random.Range(0, maxTokenPaths); //Random initialization between zero and max number of paths
	
		// Walks direct children only. Each token is hidden first so a reused platform drops its
		// old tokens, then gets a one-in-two chance.
		foreach(Transform child in tempPlat.transform){
			//Generate tokens
			if(child.tag == "Token"){
				//Reset token state
				child.gameObject.SetActive(false);
				//Determine if number of token paths has been reached
				if (Random.Range(0, 2) != 0 && currentTokenPaths < maxTokenPaths){
					//Active Token
					child.gameObject.SetActiveRecursively(true);
					currentTokenPaths++;
				}
			}
			
			//Generate Boost - maximum of 1 on platform
			if(child.tag == "Boost"){
				//Reset boost state
				child.gameObject.SetActive(false);
				// One chance in ten per Boost child, and none during the first 10 seconds of
				// Time.time.
				if (Random.Range(0, 10) == 1 && Time.time > 10){
					//Active Boost
					child.gameObject.SetActiveRecursively(true);
				}
			}
		}
	}
}
