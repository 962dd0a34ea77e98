/*
 * Checks the numbers the jobs rest on: the rank table, store prices, the target's speeds, the
 * order the terrain generator lays its three pool families, and how long a shield lasts.
 * Preferences are set before Menu so the scenes read them when they load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play {
	[Theory]
	[InlineData(0, "Cadet", 1)]
	[InlineData(2, "Junior Pilot", 2)]
	[InlineData(3, "Officer", 3)]
	[InlineData(6, "Commander", 4)]
	[InlineData(7, "Captain", 5)]
	[InlineData(10, "Admiral", 6)]
	public void RankFollowsTheSavedHighScoreThatALowerScoreNeverReplaces(int high, string rank, int badge) {
		PlayerPrefs.SetInt("highScore", high);
		Menu();
		Assert.Equal(rank, Text("MenuRankText"));
		Assert.True(Shows("MenuRank" + badge));
		Game.Tap(Game.nowhere);
		Place("Obstacle", 60);
		// An obstacle 60 ahead ends the run at once with a score of 0, lower than any high score
		// here, so highScore must be left as it was.
		Wait(0.3f);
		Assert.True(GUIController.isDeathScreen);
		Assert.Equal(rank, Text("DeathRankText"));
		Assert.True(Shows("DeathRank" + badge));
		Assert.Equal(high, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void StorePricesDoubleByLevelAndNothingIsBoughtShortOfCoins() {
		PlayerPrefs.SetInt("coinsAccount", 70000);
		Menu();
		Tap("MainBoosts1");
		List<int> paid = new List<int>();
		for (int level = 0; level < 6; level++) {
			int before = PlayerPrefs.GetInt("coinsAccount");
			Tap("StoreBoost1");
			paid.Add(before - PlayerPrefs.GetInt("coinsAccount"));
		}
		// The six boost levels cost 63000 in all, leaving 7000; two shield levels at 1000 and 2000
		// leave 4000.
		Assert.Equal(new[] { 1000, 2000, 4000, 8000, 16000, 32000 }, paid);
		Assert.True(Shows("a5"));
		Tap("StoreShield1");
		Tap("StoreShield1");
		Assert.Equal(4000, PlayerPrefs.GetInt("coinsAccount"));
		Tap("StoreLife1");
		Tap("StoreLife1");
		// The first life level costs 1000 and leaves 3000; the second, at 2000, is still
		// affordable, yet only one level is bought.
		Assert.Equal(3000, PlayerPrefs.GetInt("coinsAccount"));
		Assert.Equal(1, PlayerPrefs.GetInt("lifeScore"));
		Assert.True(Shows("LifeBar"));
		// The third shield level costs 4000.
		Tap("StoreShield1");
		Assert.Equal(3000, PlayerPrefs.GetInt("coinsAccount"));
		Assert.Equal(2, PlayerPrefs.GetInt("shieldScore"));
	}

	[Theory]
	[InlineData(false, 695)]
	[InlineData(true, 675)]
	public void TargetOvertakesThenFliesJustBelowThePlayersSpeedHeldInKillMode(bool boosted, int held) {
		Playing();
		if (boosted) {
			Place("SpeedBoost", 30);
			Wait(0.1f);
			Assert.True(TokenEffects.BoostMode);
		}
		Until(() => Target != null, 8);
		Wait(0.1f);
		Assert.Equal(1225, TargetPhysics.targetVel);
		Until(() => KillMode.killMode, 6);
		// In kill mode the target flies just below the player, at 695, or 675 with the boost
		// active, and keeps that speed even when the player's speed is raised to 900.
		Assert.Equal(held, TargetPhysics.targetVel);
		PlayerPhysics.playerVel = 900;
		Wait(0.5f);
		Assert.Equal(held, TargetPhysics.targetVel);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TerrainLaysEachFamilyInTurnFromItsEntryToItsExitPlatform(bool platformAFrame) {
		Playing();
		TerrainGen terrain = Script<TerrainGen>();
		GameObject[][] pools = { terrain.terrainPoolOne, terrain.terrainPoolTwo, terrain.terrainPoolThree };
		var laid = new List<(int count, int family, int index)>();
		HashSet<GameObject> was = new HashSet<GameObject>(pools.SelectMany(p => p).Where(p => p.active));
		Until(() => {
			// A platform passed each frame: the spawn after family three's exit comes on the frame the count starts again.
			if (platformAFrame && TerrainGen.activatedSoFar == 23) PlayerPhysics.playerVel = (int)(Game.platformLength / Host.frameTime);
			for (int family = 0; family < 3; family++) {
				for (int index = 0; index < 12; index++) {
					if (pools[family][index].active && !was.Contains(pools[family][index])) laid.Add((TerrainGen.activatedSoFar, family, index));
				}
			}
			was = new HashSet<GameObject>(pools.SelectMany(p => p).Where(p => p.active));
			return laid.Count > 21;
		}, 40);
		// Twenty-one spawns come at counts 4 to 24.
		Assert.Equal(Enumerable.Range(4, 21), laid.Take(21).Select(l => l.count));
		// After family three's exit the count starts again at 1, and family one's entry comes next.
		Assert.Equal((2, 0, 0), laid[21]);
		foreach (var (count, family, index) in laid.Take(21)) {
			// Family one runs through count 10, family two through 18, and family three after
			// that. Exits sit at index 11 (counts 10, 18, 24), entries at index 0 (11, 19), and
			// every other spawn falls between indices 3 and 7.
			Assert.Equal(count <= 10 ? 0 : count <= 18 ? 1 : 2, family);
			if (count == 10 || count == 18 || count == 24) Assert.Equal(11, index);
			else if (count == 11 || count == 19) Assert.Equal(0, index);
			else Assert.InRange(index, 3, 7);
		}
	}

	[Fact]
	public void ShieldKeepsThePlayerAliveThroughAnObstacleForTwoSecondsALevel() {
		PlayerPrefs.SetInt("shieldScore", 1);
		Playing();
		Place("ShieldBoost", 30);
		Wait(0.1f);
		Assert.True(TokenEffects.ShieldMode);
		Assert.NotNull(Find("ShieldPlayer"));
		Place("Obstacle", 60);
		Wait(0.3f);
		Assert.False(GUIController.isDeathScreen);
		// With shield level 1, the player survives the obstacle at 0.3 s, but after 2.2 s in all
		// the shield is off and the next obstacle kills.
		Wait(1.8f);
		Assert.False(TokenEffects.ShieldMode);
		Place("Obstacle", 60);
		Wait(0.3f);
		Assert.True(GUIController.isDeathScreen);
	}
}
