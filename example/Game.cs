// Plays Unity's part for the game's scripts, on the engine stand-in (stubs/UnityEngine): it builds
// the two scenes that Unity's editor would hold, loads scene 0 and passes touches in. The scripts of
// src/ do all the rest.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Game {
	public const float platformLength = 500;
	// A point that no GUI element covers.
	public static readonly Vector2 nowhere = new Vector2(0, 500);
	static int elements;

	public static void Start() {
		// Builders only register here; nothing is built until LoadLevel runs one.
		Host.AddScene(0, BuildSplash);
		Host.AddScene(1, BuildGame);
		// Builds scene 0 at once and gives its active scripts Awake, but their Start waits for the
		// first Step, which the next line runs.
		Host.LoadLevel(0);
		Host.Step();
	}

	static void BuildSplash() {
		// Gui places element n at x 100n, so each builder restarts the count and its first element
		// sits at x 0.
		elements = 0;
		GameObject splash = Gui("SplashScreen", null);
		splash.AddComponent<LoadingController>();
	}

	static void BuildGame() {
		elements = 0;
		// Restarting the count keeps the speed and shield alternation the same on every load of
		// scene 1.
		platforms = 0;
		// These 26 elements take indices 0 to 25, so MainMenuScreen, the next one, sits at x 2600
		// with centre (2645, 45); Text elements take no index.
		foreach (string tag in new[] { "BonusBG", "MenuScoreImage", "MainBoosts1", "MainBoosts2", "MainHelp1", "MainHelp2",
			"MainInfo1", "MainInfo2", "MainTapToPlay", "MainTitle", "MainBackground", "GUIPause", "UpdateBanner",
			"MenuRank1", "MenuRank2", "MenuRank3", "MenuRank4", "MenuRank5", "MenuRank6", "GUIHUD",
			"Help1", "Help2", "Help3", "Info", "FireButton1", "FireButton2" }) {
			Gui(tag, null);
		}
		foreach (string tag in new[] { "BonusScoreText", "MenuScore", "GUIScore", "MenuRankText", "GUICoinScore" }) {
			Text(tag, null);
		}
		// Built hidden, so Shown lists it only once its texture is enabled.
		Gui("MainMenuScreen", null).guiTexture.enabled = false;
		Gui("RankUpgrade", null).AddComponent<Animation>();
		Gui("UpdateText", null).AddComponent<Animation>();
		Tagged("ButtonClick", null).AddComponent<AudioSource>();
		Tagged("StoreBuy", null).AddComponent<AudioSource>();

		// The pause, death and store elements are children of their screen's object, and active
		// follows the parent chain, so switching that object off drops them all from Shown.
		Transform pause = Tagged("PauseScreen", null).transform;
		foreach (string tag in new[] { "PauseResume1", "PauseResume2", "PauseMenu1", "PauseMenu2" }) Gui(tag, pause);
		Transform death = Tagged("DeathScreen", null).transform;
		foreach (string tag in new[] { "DeathMenu1", "DeathMenu2", "DeathRank1", "DeathRank2", "DeathRank3", "DeathRank4",
			"DeathRank5", "DeathRank6" }) {
			Gui(tag, death);
		}
		foreach (string tag in new[] { "DeathTargetsEliminated", "DeathCoinsCollected", "DeathRankText" }) Text(tag, death);
		Transform store = Tagged("StoreScreen", null).transform;
		foreach (string tag in new[] { "Reset", "StoreBoost1", "StoreBoost2", "StoreShield1", "StoreShield2", "StoreLife1",
			"StoreLife2", "StoreMenu1", "StoreMenu2", "a1", "a2", "a3", "a4", "a5", "b1", "b2", "b3", "b4", "b5", "LifeBar" }) {
			Gui(tag, store);
		}
		foreach (string tag in new[] { "StoreCoinsBalance", "BoostCost", "ShieldCost" }) Text(tag, store);

		GameObject playerParent = Tagged("PlayerParent", null);
		GameObject player = Tagged("PlayerObject", playerParent.transform);
		// Set before PlayerPhysics's Start, which reads this position on the first Step to lay its
		// lanes.
		player.transform.position = new Vector3(0, 20, 0);
		PlayerPhysics physics = player.AddComponent<PlayerPhysics>();
		// With start (0, 20), railPoints[i, j] is (20(j - 1), 20 + 10(1 - i)): the centre [1, 1]
		// is (0, 20) and the top-left [0, 0] is (-20, 30).
		physics.spacingX = 20;
		physics.spacingY = 10;
		TokenEffects tokens = player.AddComponent<TokenEffects>();
		// Each particle is a prefab kept out of the scene, so it appears only as a copy that a
		// script instantiates.
		tokens.BoostParticle = Particle();
		tokens.ShieldParticle = Particle();
		tokens.CoinParticle = Particle();
		player.AddComponent<FogControl>();
		player.AddComponent<Rigidbody>();
		// A solid box, as isTrigger stays false, so an obstacle brings OnCollisionEnter while
		// coins, boosts and fog walls bring OnTriggerEnter.
		player.AddComponent<Collider>().size = new Vector3(4, 4, 4);
		Tagged("ShieldPlayer", player.transform);
		Tagged("BoostPlayer", player.transform);
		Tagged("TargetParent", null);

		GameObject camera = Tagged("MainCamera", null);
		camera.AddComponent<Camera>().fieldOfView = 80;
		camera.AddComponent<SmoothFollow>().target = player.transform;
		GameObject screen = Tagged("Screen", null);
		screen.AddComponent<Renderer>();
		FollowTransform follow = screen.AddComponent<FollowTransform>();
		follow.targetTransform = camera.transform;
		follow.faceForward = true;

		// An untagged holder for the scene-wide scripts.
		GameObject controllers = new GameObject();
		controllers.AddComponent<GUIController>();
		controllers.AddComponent<StoreControl>();
		controllers.AddComponent<ScoreController>();
		controllers.AddComponent<KillMode>();
		EnemyRespawn respawn = controllers.AddComponent<EnemyRespawn>();
		// Enemy() returns a prefab, which is out of the scene, so a search for TargetObject finds
		// only instantiated copies and none right after the build.
		respawn.enemy = Enemy();
		respawn.player = player;
		DynamicShader shader = controllers.AddComponent<DynamicShader>();
		shader.deltaXLimit = 0.1f;
		shader.deltaYLimit = 0.05f;
		shader.Mats = new[] { new Material() };
		TerrainGen terrain = controllers.AddComponent<TerrainGen>();
		terrain.player = player.transform;
		terrain.maxTokenPaths = 3;
		terrain.familyOneStateChange = 10;
		terrain.familyTwoStateChange = 8;
		terrain.familyThreeStateChange = 6;
		// Family two runs in the dark, between its entry's FogPointA and its exit's FogPointB;
		// family three's exit ends the run with an obstacle on the centre lane.
		terrain.familyOneTerrains = new[] { Platform(null), Platform(null), Platform(null), Platform(null) };
		// Each Platform call counts itself, so of these twelve calls 0, 4 and 8 (the first of each
		// family) get a SpeedBoost and the second of each a ShieldBoost.
		terrain.familyTwoTerrains = new[] { Platform("FogPointA"), Platform(null), Platform(null), Platform("FogPointB") };
		terrain.familyThreeTerrains = new[] { Platform(null), Platform(null), Platform(null), Platform("Obstacle") };
	}

	/// <summary>
	/// New objects join the scene in creation order, and Centre, Shown and FindGameObjectWithTag
	/// search in that order, so the first object built with a tag is the one found.
	/// </summary>
	static GameObject Tagged(string tag, Transform parent) {
		GameObject g = new GameObject();
		g.tag = tag;
		g.transform.parent = parent;
		return g;
	}

	// Each GUI element has a rect of its own, in a row along the screen.
	static GameObject Gui(string tag, Transform parent) {
		GameObject g = Tagged(tag, parent);
		// The third element of a scene covers x 200 to 290; the 10-pixel gaps keep any two rects
		// of a scene apart, and all of them span y 0 to 90.
		g.AddComponent<GUITexture>().pixelInset = new Rect(100 * elements++, 0, 90, 90);
		return g;
	}

	static GameObject Text(string tag, Transform parent) {
		GameObject g = Tagged(tag, parent);
		g.AddComponent<GUIText>();
		return g;
	}

	static GameObject Box(string tag, Transform parent, Vector3 position, Vector3 size, bool trigger) {
		GameObject g = Tagged(tag, parent);
		g.transform.position = position;
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return g;
	}

	static GameObject Particle() {
		GameObject g = new GameObject();
		g.AddComponent<ParticleSystem>();
		g.AddComponent<DestroyMe>();
		// Prefab takes the object out of the scene but keeps it as the template whose copies
		// Instantiate adds.
		return Host.Prefab(g);
	}

	static GameObject Enemy() {
		GameObject g = Tagged("TargetObject", null);
		TargetPhysics target = g.AddComponent<TargetPhysics>();
		target.avoidDistance = 150;
		g.AddComponent<Animation>();
		g.AddComponent<Rigidbody>();
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(6, 6, 6);
		c.isTrigger = true;
		foreach (string tag in new[] { "TargetWingDeflectorL", "TargetWingDeflectorR", "TargetElevonDeflectorL", "TargetElevonDeflectorR" }) {
			Tagged(tag, g.transform).AddComponent<Animation>();
		}
		// The four deflector children leave the scene with it, since removal follows the children.
		return Host.Prefab(g);
	}

	// A platform along z from its root to its DestroyPoint. Three Token paths of coins and a Boost
	// lie on the centre lane (y 20); TerrainGen switches them on when it lays the platform.
	static int platforms;
	/// <summary>
	/// The root is built at the origin, so the positions below are offsets from it, and copies
	/// placed elsewhere keep them.
	/// </summary>
	static GameObject Platform(string special) {
		GameObject root = Tagged("Platform", null);
		Tagged("DestroyPoint", root.transform).transform.position = new Vector3(0, 0, platformLength);
		for (int path = 1; path <= 3; path++) {
			GameObject token = Tagged("Token", root.transform);
			// Path p holds coins at z 100p, 100p + 15 and 100p + 30, so path 1 spans 100 to 130
			// and path 3 spans 300 to 330.
			for (int k = 0; k < 3; k++) Box("Coin", token.transform, new Vector3(0, 20, path * 100 + k * 15), new Vector3(6, 6, 6), true);
			// Tokens start switched off, and Copy keeps that state in every instance.
			token.SetActive(false);
		}
		GameObject boost = Tagged("Boost", root.transform);
		// Even counts give a SpeedBoost and odd ones a ShieldBoost, at z 420 on the centre lane.
		Box(platforms++ % 2 == 0 ? "SpeedBoost" : "ShieldBoost", boost.transform, new Vector3(0, 20, 420), new Vector3(8, 8, 8), true);
		boost.SetActive(false);
		// The only solid box: it spans z 245 to 255 on the centre lane, between coin paths 2 and
		// 3; any other special tag becomes a 100 by 100 trigger wall at z 5 that crosses every
		// lane.
		if (special == "Obstacle") Box(special, root.transform, new Vector3(0, 20, 250), new Vector3(10, 10, 10), false);
		else if (special != null) Box(special, root.transform, new Vector3(0, 20, 5), new Vector3(100, 100, 4), true);
		return Host.Prefab(root);
	}

	// A touch that begins, then ends a frame later, at a point.
	public static void Tap(Vector2 point) {
		// Input set here serves the next Step only and is then cleared, so Began and Ended land in
		// two consecutive frames.
		Host.SetInput(new[] { new Touch { position = point, phase = TouchPhase.Began } });
		Host.Step();
		Host.SetInput(new[] { new Touch { position = point, phase = TouchPhase.Ended } });
		Host.Step();
	}

	// The centre of the element with that tag, shown or not.
	public static Vector2? Centre(string tag) {
		// Searches in creation order and skips prefabs, so the first scene object with that tag
		// and a texture answers; element n gives (100n + 45, 45).
		foreach (GameObject g in Host.Objects) {
			if (g.tag == tag && g.guiTexture != null) {
				Rect r = g.guiTexture.pixelInset;
				return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			}
		}
		return null;
	}

	public static void Wait(float seconds) {
		// Counts frames, not game time: 1 second is 50 frames whatever Time.timeScale is, and the
		// loop stops early once Host.quit is set.
		for (int frame = 0; frame < Math.Round(seconds / Host.frameTime) && !Host.quit; frame++) Host.Step();
	}

	// The GUI elements that show, with a text's words.
	public static List<string> Shown() {
		List<string> shown = new List<string>();
		foreach (GameObject g in Host.Objects) {
			// active follows the parent chain, so children of a switched-off screen are skipped
			// even when their own flag is on.
			if (!g.active) continue;
			if (g.guiTexture != null && g.guiTexture.enabled) shown.Add(g.tag);
			// An object with both a texture and a text would be listed twice.
			if (g.guiText != null && g.guiText.enabled) shown.Add(g.tag + "=" + g.guiText.text);
		}
		return shown;
	}

	public static string World() {
		GameObject player = GameObject.FindGameObjectWithTag("PlayerObject");
		// Only scene 1 builds a player, so on the splash this gives just the time.
		if (player == null) return string.Format("t={0:F2}", Time.time);
		GameObject target = GameObject.FindGameObjectWithTag("TargetObject");
		Camera camera = (Camera)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Camera));
		return string.Format("t={0:F2} player z={1:F0} speed={2} target z={3} killMode={4} fog={5} fov={6:F1}",
			Time.time, player.transform.position.z, PlayerPhysics.playerVel,
			target == null ? "-" : target.transform.position.z.ToString("F0"), KillMode.killMode, RenderSettings.fogColor, camera.fieldOfView);
	}

	/// <summary>
	/// Reads commands until input ends or Host.quit is set, printing the shown elements and the
	/// world state after the start and after each command that runs.
	/// </summary>
	public static int Main() {
		Start();
		Console.WriteLine(string.Join("  ", Shown()));
		Console.WriteLine(World());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			// Empty entries are dropped, so repeated spaces do no harm and a blank line is
			// skipped.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "tap" && words.Length == 1) Tap(nowhere);
			else if (words[0] == "tap") {
				Vector2? centre = Centre(words[1]);
				// An unknown tag prints a message and skips the state print.
				if (centre == null) { Console.WriteLine("no element " + words[1]); continue; }
				Tap(centre.Value);
			}
			else if (words[0] == "wait" && words.Length == 2) Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			else if (words[0] == "escape") {
				// Escape with no touches, for one frame only.
				Host.SetInput(new Touch[0], KeyCode.Escape);
				Host.Step();
			}
			else { Console.WriteLine("type: tap TAG | tap | wait SECONDS | escape"); continue; }
			Console.WriteLine(string.Join("  ", Shown()));
			Console.WriteLine(World());
		}
		return 0;
	}
}
