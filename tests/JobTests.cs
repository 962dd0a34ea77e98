/*
 * Checks each screen and feature from the user's side: every test inherits a fresh program from
 * Play, reaches the menu or live play through the same taps and waits a user would make, then
 * reads what is shown, the text of tagged elements, saved preferences and the scripts' static
 * fields. Timing checks bracket an event with one wait just short of it and one just past it, so
 * they fail if the event moves by more than a frame or two.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, played through the example's scenes as a user plays them.
public class JobTests : Play {
	[Fact]
	public void SplashLoadsTheGameSceneAtSevenSeconds() {
		Start();
		Assert.Equal(new[] { "SplashScreen" }, Game.Shown());
		Wait(6.9f);
		Assert.Equal(new[] { "SplashScreen" }, Game.Shown());
		Wait(0.2f);
		Assert.False(Shows("SplashScreen"));
		Assert.True(Shows("MainTapToPlay"));
	}

	[Fact]
	public void MainMenuShowsItsButtonsHighScoreAndRank() {
		Menu();
		foreach (string tag in new[] { "MainTapToPlay", "MainTitle", "MainBoosts1", "MainHelp1", "MainInfo1", "MenuRank1" }) Assert.True(Shows(tag), tag);
		Assert.Equal("0", Text("MenuScore"));
		Assert.Equal("Cadet", Text("MenuRankText"));
		Assert.False(Shows("GUIPause"));
	}

	[Fact]
	public void TapOnNoButtonStartsPlay() {
		Menu();
		// Game.nowhere is a point on no button, so the tap reaches the menu's start-play handling
		// rather than any button's.
		Game.Tap(Game.nowhere);
		Assert.True(Shows("GUIPause") && Shows("GUIHUD"));
		Assert.False(Shows("MainTapToPlay"));
		// The follow camera's static settings are asserted first; after 3 s of play the camera's
		// offset from the player should sit within half a unit of them, 15 up and 40 behind.
		Assert.Equal(15, SmoothFollow.height);
		Assert.Equal(40, SmoothFollow.distance);
		TerrainGen terrain = Script<TerrainGen>();
		// The scene keeps the script's lookahead of 5, which would fill every index the draw reaches.
		Assert.Equal(3, TerrainGen.activatedSoFar);
		// Pool indices 3 to 7 are the five a lookahead of 5 would reach; only three of them are
		// active.
		Assert.Equal(3, terrain.terrainPoolOne.Skip(3).Take(5).Count(p => p.active));
		Wait(3);
		Vector3 offset = Find("MainCamera").transform.position - Player.transform.position;
		Assert.InRange(offset.y, 14.5f, 15.5f);
		Assert.InRange(offset.z, -40.5f, -39.5f);
	}

	[Fact]
	public void HowToPlayPagesLeadBackToTheMenu() {
		Menu();
		Tap("MainHelp1");
		Assert.True(Shows("Help1"));
		Assert.False(Shows("MainTapToPlay"));
		Tap("Help1");
		Assert.True(Shows("Help2") && !Shows("Help1"));
		Tap("Help2");
		Assert.True(Shows("Help3") && !Shows("Help2"));
		Tap("Help3");
		// The menu appears only after some frames, so the test waits 0.1 s before looking.
		Wait(0.1f);
		Assert.True(Shows("MainTapToPlay"));
		Assert.False(Shows("Help3"));
	}

	[Fact]
	public void InfoPageLeadsBackToTheMenu() {
		Menu();
		Tap("MainInfo1");
		Assert.True(Shows("Info"));
		Assert.False(Shows("MainTapToPlay"));
		Tap("Info");
		Wait(0.1f);
		Assert.True(Shows("MainTapToPlay"));
		Assert.False(Shows("Info"));
	}

	[Fact]
	public void StoreSellsABoostLevelAndReturnsToTheMenu() {
		Menu();
		Tap("MainBoosts1");
		Assert.True(Shows("StoreBoost1") && !Shows("MainTapToPlay"));
		Assert.Equal("0", Text("StoreCoinsBalance"));
		// With no coins the first tap buys nothing, so boostScore stays 0.
		Tap("StoreBoost1");
		Assert.Equal(0, PlayerPrefs.GetInt("boostScore"));
		Tap("Reset");
		Assert.Equal(20000, PlayerPrefs.GetInt("coinsAccount"));
		Tap("StoreBoost1");
		// After Reset grants 20000, level 1 costs 1000: 20000 - 1000 = 19000 is shown, the next
		// level's price doubles to 2000, and indicator a1 lights while a2 does not.
		Wait(0.04f);
		Assert.Equal(1, PlayerPrefs.GetInt("boostScore"));
		Assert.Equal("19000", Text("StoreCoinsBalance"));
		Assert.Equal("2000", Text("BoostCost"));
		Assert.True(Shows("a1") && !Shows("a2"));
		Tap("StoreMenu1");
		Wait(0.1f);
		Assert.True(Shows("MainTapToPlay") && !Shows("StoreBoost1"));
	}

	[Fact]
	public void PauseStopsTimeResumesAndLeavesForTheMenu() {
		Playing();
		Wait(1);
		Tap("GUIPause");
		float paused = Time.time, z = Player.transform.position.z;
		Wait(1);
		// Time.time does not advance while paused, and the player's z is frozen with it.
		Assert.Equal(paused, Time.time);
		Assert.Equal(z, Player.transform.position.z);
		Assert.True(Shows("PauseResume1"));
		Tap("PauseResume1");
		Assert.False(Shows("PauseResume1"));
		Wait(1);
		// After resuming, one second moves the player more than 500 units, in line with the
		// starting speed of 600.
		Assert.True(Player.transform.position.z > z + 500);
		Tap("GUIPause");
		Tap("PauseMenu1");
		Wait(0.1f);
		Assert.True(Shows("MainTapToPlay"));
		// The next game runs: time moves and its lookahead is laid.
		Game.Tap(Game.nowhere);
		Assert.Equal(3, TerrainGen.activatedSoFar);
		z = Player.transform.position.z;
		Wait(1);
		Assert.True(Player.transform.position.z > z + 500);
	}

	[Fact]
	public void TerrainLeapfrogsInTheMenuAndLaysTokensAndBoostsInPlay() {
		Menu();
		TerrainGen terrain = Script<TerrainGen>();
		// Consecutive platforms in pool one are one platformLength apart along z.
		Assert.Equal(Game.platformLength, terrain.terrainPoolOne[1].transform.position.z - terrain.terrainPoolOne[0].transform.position.z);
		Wait(5);
		List<GameObject> active = Host.Objects.Where(g => g.tag == "Platform" && g.active).ToList();
		// In the menu only pool one's first two platforms are active after 5 s, and the further
		// one is still ahead of the player, so the pair keeps leapfrogging.
		Assert.Equal(2, active.Count);
		Assert.Contains(terrain.terrainPoolOne[0], active);
		Assert.Contains(terrain.terrainPoolOne[1], active);
		Assert.True(active.Max(p => p.transform.position.z) > Player.transform.position.z);
		Game.Tap(Game.nowhere);
		bool tokens = false, boosts = false;
		Until(() => {
			tokens |= Host.Objects.Any(g => g.tag == "Token" && g.active);
			boosts |= Host.Objects.Any(g => g.tag == "Boost" && g.active);
			return GUIController.isDeathScreen;
		}, 40);
		Assert.True(tokens && boosts);
	}

	[Fact]
	public void TargetIsQueuedAppearsBehindAndOvertakesWithItsBanner() {
		Playing();
		Wait(2.9f);
		// Speed is 600 just before three seconds; the first target is queued within the next 0.2 s
		// and speed rises to 700.
		Assert.Equal(600, PlayerPhysics.playerVel);
		Assert.False(TargetPhysics.isNewTarget);
		Until(() => TargetPhysics.isNewTarget, 0.2f);
		Assert.Equal(700, PlayerPhysics.playerVel);
		Assert.True(Shows("UpdateBanner"));
		Assert.False(Shows("RankUpgrade"));
		// The banner is still up at about 1.46 s after the target and gone by 1.52 s; no rank
		// badge animates yet.
		Wait(1.46f);
		Assert.True(Shows("UpdateBanner"));
		Wait(0.06f);
		Assert.False(Shows("UpdateBanner"));
		Wait(2.3f);
		Assert.Null(Target);
		Until(() => Target != null, 0.2f);
		// The target appears 150 to 200 units behind the player and, once at 1225, passes ahead
		// within 2 s.
		Assert.InRange(Player.transform.position.z - Target.transform.position.z, 150, 200);
		Wait(2);
		Assert.Equal(1225, TargetPhysics.targetVel);
		Assert.True(Target.transform.position.z > Player.transform.position.z);
	}

	[Fact]
	public void TargetLeavesABlockedLaneForTheFreeCell() {
		Playing();
		Until(() => Target != null && Target.transform.position.z > Player.transform.position.z + 300, 12);
		Vector3 lane = Target.transform.position;
		List<Vector2> cells = PlayerPhysics.railPoints.Cast<Vector2>().ToList();
		// The free cell is the rail point furthest from the target's current lane, so the target
		// must move the greatest distance.
		Vector2 free = cells.OrderBy(c => Vector3.Distance(c, new Vector3(lane.x, lane.y, 0))).Last();
		// An obstacle goes 100 units ahead of the target on every other rail cell, leaving only
		// the free one open.
		foreach (Vector2 cell in cells.Where(c => !c.Equals(free))) Place("Obstacle", 0).transform.position = new Vector3(cell.x, cell.y, lane.z + 100);
		Wait(1);
		Assert.Equal(free.x, Target.transform.position.x, 0);
		Assert.Equal(free.y, Target.transform.position.y, 0);
	}

	[Fact]
	public void KillModeCountsTheBonusDownAndFiringScores() {
		Playing();
		Until(() => KillMode.killMode, 12);
		Wait(0.04f);
		Assert.True(Shows("FireButton1") && Shows("BonusBG"));
		Assert.Equal("150", Text("BonusScoreText"));
		Wait(1);
		// The bonus starts at 150 and falls to between 100 and 110 after one second.
		Assert.InRange(int.Parse(Text("BonusScoreText")), 100, 110);
		Tap("FireButton1");
		// Firing scores 1, removes the target and hides the fire button.
		Assert.Equal(1, GUIController.Score);
		Assert.Equal("1", Text("GUIScore"));
		Assert.Null(Target);
		Assert.False(Shows("FireButton1"));
		Wait(2.9f);
		Assert.False(TargetPhysics.isNewTarget);
		Until(() => TargetPhysics.isNewTarget, 0.2f);
		// The next target comes about three seconds later and lifts speed by another 100, from 700
		// to 800.
		Assert.Equal(800, PlayerPhysics.playerVel);
		// The score now passes the saved high score, so the rank badge animates.
		Assert.True(Shows("RankUpgrade"));
	}

	[Fact]
	public void PickupsCountCoinsWidenTheViewAndRaiseTheShield() {
		// boostScore is set before Playing so the scenes read it on loading.
		PlayerPrefs.SetInt("boostScore", 1);
		Playing();
		Place("Coin", 30);
		Wait(0.1f);
		Assert.Equal(1, TokenEffects.coins);
		Assert.Equal("1", Text("GUICoinScore"));
		Camera camera = (Camera)Find("MainCamera").GetComponent(typeof(Camera));
		Place("SpeedBoost", 30);
		Wait(1.9f);
		// The speed boost widens the field of view past 97 for about two seconds, with the
		// BoostPlayer object present only meanwhile.
		Assert.True(camera.fieldOfView > 97);
		Assert.NotNull(Find("BoostPlayer"));
		Wait(0.3f);
		Assert.True(camera.fieldOfView < 97);
		Assert.Null(Find("BoostPlayer"));
		Assert.False(Shows("UpdateText"));
		// At store level 0 a pickup lasts no time and the UpdateText animation plays instead.
		Place("ShieldBoost", 30);
		Wait(0.1f);
		Assert.True(Shows("UpdateText"));
		Assert.False(TokenEffects.ShieldMode);
	}

	[Fact]
	public void CrashOpensTheDeathScreenAndSavesScoreAndCoins() {
		Playing();
		Until(() => KillMode.killMode, 12);
		Tap("FireButton1");
		Until(() => GUIController.isDeathScreen, 30);
		Wait(1);
		Assert.Equal(0, PlayerPhysics.playerVel);
		// The death screen shows one target eliminated and the coins picked up on the way, and
		// both are saved: highScore 1 and coinsAccount equal to the coin count.
		Assert.Equal("1", Text("DeathTargetsEliminated"));
		Assert.Equal(TokenEffects.coins.ToString(), Text("DeathCoinsCollected"));
		Assert.True(TokenEffects.coins > 0);
		Assert.Equal("Junior Pilot", Text("DeathRankText"));
		Assert.True(Shows("DeathRank2") && Shows("DeathMenu1") && !Shows("GUIPause"));
		Assert.Equal(1, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(TokenEffects.coins, PlayerPrefs.GetInt("coinsAccount"));
		Tap("DeathMenu1");
		Wait(0.1f);
		Assert.True(Shows("MainTapToPlay"));
		Assert.Equal("1", Text("MenuScore"));
	}

	[Fact]
	public void FogPointsFadeToBlackAndBack() {
		Playing();
		GameObject screen = Find("Screen");
		Assert.False(screen.renderer.enabled);
		Place("FogPointA", 30);
		Wait(1.2f);
		// Fog point A turns the fog black within 1.2 s and shows the screen overlay; B turns it
		// white with fog ending at 1400 and hides the overlay again.
		Assert.Equal(Color.black, RenderSettings.fogColor);
		Assert.True(screen.renderer.enabled);
		Place("FogPointB", 30);
		Wait(0.6f);
		Assert.Equal(Color.white, RenderSettings.fogColor);
		Assert.Equal(1400, RenderSettings.fogEndDistance);
		Assert.False(screen.renderer.enabled);
	}

	[Fact]
	public void CurvedWorldDriftsWithinItsLimitsOnlyInPlay() {
		Menu();
		DynamicShader shader = Script<DynamicShader>();
		Wait(3);
		// The horizontal offset stays 0 through 3 s in the menu; drift only starts with play.
		Assert.Equal(0, DynamicShader.Offset.x);
		Game.Tap(Game.nowhere);
		float furthest = 0;
		Until(() => {
			furthest = System.Math.Max(furthest, System.Math.Abs(DynamicShader.Offset.x));
			// The 0.0005 margin allows for float rounding at the limits.
			Assert.InRange(DynamicShader.Offset.x, -shader.deltaXLimit - 0.0005f, shader.deltaXLimit + 0.0005f);
			Assert.InRange(DynamicShader.Offset.y, -shader.deltaYLimit - 0.0005f, shader.deltaYLimit + 0.0005f);
			return GUIController.isDeathScreen;
		}, 40);
		Assert.True(furthest > 0.01f);
		// The player's parent rolls by half the horizontal offset, in the opposite direction.
		Assert.Equal(-0.5f * DynamicShader.Offset.x, Find("PlayerParent").transform.rotation.z, 4);
	}

	[Fact]
	public void ScreenOverlayFollowsTheCameraAndItsHeading() {
		Menu();
		Transform camera = Find("MainCamera").transform, screen = Find("Screen").transform;
		camera.rotation = Quaternion.Euler(0, 90, 0);
		Vector3 before = camera.position;
		Host.Step();
		Assert.Equal(before, screen.position);
		// A 90° yaw turns forward from +z to +x, so the overlay's forward is about (1, 0, 0) after
		// one step.
		Assert.Equal(1, screen.forward.x, 3);
		Assert.Equal(0, screen.forward.z, 3);
	}

	[Fact]
	public void ParticleEffectIsRemovedOnceStopped() {
		Playing();
		List<GameObject> before = Host.Objects.Where(g => g.particleSystem != null).ToList();
		Place("Coin", 30);
		Wait(0.1f);
		GameObject effect = Host.Objects.Single(g => g.particleSystem != null && !before.Contains(g));
		Wait(0.8f);
		// The coin's effect still exists 0.9 s after the pickup and is gone by 1.1 s.
		Assert.Contains(effect, Host.Objects);
		Wait(0.2f);
		Assert.DoesNotContain(effect, Host.Objects);
	}

	[Fact]
	public void EscapeQuits() {
		Menu();
		// The Escape key is fed in with no touches, so the quit comes from the key alone.
		Host.SetInput(new Touch[0], KeyCode.Escape);
		Host.Step();
		Assert.True(Host.quit);
	}
}
