/*
 * Tests for the in-game HUD, countdown timers and level-task counters, each driven by building
 * GameObjects by hand, stepping the Engine and asserting on label text, object activity and stored
 * scores. Reset puts the global state back to a known mode before each scene is built. Score
 * messages go through MessageControllCentercs to whichever handlers are live. Cars come from
 * prefabs and are hit through suffer so kill and death effects can be observed. Each HUD test ends
 * by checking that Engine.Exceptions stayed empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HudTests {
	static UILabel Label(GameObject parent) {
		GameObject go = new GameObject("Label");
		go.transform.parent = parent.transform;
		return go.AddComponent<UILabel>();
	}

	/// <summary>
	/// The sprite shares a GameObject with a UILabel and starts inactive, so a test can see whether
	/// the code under test turns it on.
	/// </summary>
	static UISprite Hidden(GameObject parent) {
		UISprite sprite = Label(parent).gameObject.AddComponent<UISprite>();
		sprite.gameObject.active = false;
		return sprite;
	}

	/// <summary>
	/// PlayerPrefs.DeleteAll and GameData.reset keep saved values and scores from one test out of
	/// the next, and the guide flags decide whether the in-game guide runs.
	/// </summary>
	static void Reset(int mode, bool guide) {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GlobalManager.setModeIndex(mode);
		GlobalManager.setLevelNo(1);
		GlobalManager.setUnitySceneIndex(0);
		GlobalManager.SetGuideFirstGameState(false);
		GlobalManager.SetGuideInGame(guide);
		GlobalManager.SetGuideKingCup(false);
		GameData.reset();
	}

	static RankSetup Hud(int mode) {
		Reset(mode, false);
		GameObject hud = new GameObject("HUD");
		// The HUD is built while inactive, so RankSetup is not started until every label field is
		// assigned. It is then turned on and given one Engine.Step.
		hud.active = false;
		RankSetup rank = hud.AddComponent<RankSetup>();
		rank.playerScore = new UILabel[] { Label(hud), Label(hud) };
		rank.playerRank = Label(hud);
		rank.playerRankWord = Label(hud);
		rank.totalCarNumber = Label(hud);
		rank.scoreTitle = Label(hud);
		rank.playerKill = Label(hud);
		rank.rankBG = Label(hud).gameObject.AddComponent<UISprite>();
		hud.active = true;
		Engine.Step();
		return rank;
	}

	static void Send(int what, int value1, string str1, object obj1) {
		Message msg = new Message();
		msg.what = what;
		msg.value1 = value1;
		msg.str1 = str1;
		msg.obj1 = obj1;
		MessageControllCentercs.getInstance().sendMessage(msg);
	}

	static void Score(int driverNo, int points) {
		// Sends message kind 5 with the points in value1 and the AI driver's name in str1.
		Send(5, points, CarInfos.getAICarDriverName(driverNo), null);
	}

	static GameCarFightData Car(int driverNo) {
		GameObject car = (GameObject)UnityEngine.Object.Instantiate(PrefabSources.GetCarPrefab(driverNo + 1));
		GameCarFightData data = car.GetComponent<GameCarFightData>();
		data.driverNo = driverNo;
		return data;
	}

	static string Rank(RankSetup rank) {
		return rank.playerRank.text + rank.playerRankWord.text;
	}

	[Fact]
	public void ScoreMessagesRankThePlayerAndCountKills() {
		RankSetup rank = Hud(0);
		Assert.Equal("/5", rank.totalCarNumber.text);
		Assert.Equal("5th", Rank(rank));
		Score(0, 10);
		Assert.Equal("1st", Rank(rank));
		Assert.Equal("10", rank.playerScore[1].text);
		// After 10 is added, driver 4 is expected to hold 14, so that driver starts with 4 points
		// after reset. With 14 against the player's 10, the player drops to 2nd.
		Score(4, 10);
		Assert.Equal(14, GameData.getScoreNumber(CarInfos.getAICarDriverName(4)));
		Assert.Equal("2nd", Rank(rank));
		Score(3, 10);
		Assert.Equal("3rd", Rank(rank));
		// Car 0 destroys car 2 with a rocket. That counts one kill and raises playerScore[0] to
		// 110, while playerScore[1] showed the message score earlier.
		Car(2).suffer(Car(0), Weapons.WeaponType.Rocket, "CarBody", 10000, 1);
		Assert.Equal("1", rank.playerKill.text);
		Assert.Equal("110", rank.playerScore[0].text);
		Assert.Equal("1st", Rank(rank));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RaceTitlesTheScoreLapAndDuelKeepsScoresWithoutLabels() {
		RankSetup rank = Hud(2);
		Assert.Equal("Lap", rank.scoreTitle.text);
		// Mode 3 removes the score label. After one more frame, Unity's bool operator reports the
		// destroyed label as false, but its C# object can still be read.
		rank = Hud(3);
		UILabel score = rank.playerScore[0];
		Engine.Step();
		Assert.False(score);
		Score(0, 7);
		Assert.Equal(7, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		// the duel's handler writes no label
		Assert.Equal("", score.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EqualScoresShareARankAndUnknownDriversAreRanked() {
		RankSetup rank = Hud(0);
		Score(0, 3);
		Assert.Equal("2nd", Rank(rank));
		// Driver 1's points leave the player's rank unchanged at 2nd.
		Score(1, 2);
		Assert.Equal("2nd", Rank(rank));
		// The unknown names "Guest0".."Guest10" score 100 to 110, all above the player. After nine
		// of them (i == 8) the rank is 2 + 9 = 11th. After all eleven it is 13th.
		for (int i = 0; i != 11; i++) {
			Send(5, 100 + i, "Guest" + i, null);
			if (i == 8) {
				Assert.Equal("11th", Rank(rank));
			}
		}
		Assert.Equal("13th", Rank(rank));
		// A score message with a null name must not throw.
		Send(5, 1, null, null);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RemovedHandlerIsNoLongerCalled() {
		RankSetup rank = Hud(0);
		// Once the HUD object is destroyed, the score message no longer reaches GameData, so the
		// player's score stays at 0.
		UnityEngine.Object.Destroy(rank.gameObject);
		Engine.Step();
		Score(0, 10);
		Assert.Equal(0, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// Ticks in 0.02 s steps until finished() is true, with a 10 s cap in case it never is. A
	/// number is recorded only when hasNew() reports one, so each value should appear once.
	/// </summary>
	static List<int> Count(Action tick, Func<bool> hasNew, Func<int> number, Func<bool> finished, out float seconds) {
		List<int> numbers = new List<int>();
		seconds = 0;
		while (!finished() && seconds < 10) {
			tick();
			seconds += 0.02f;
			if (hasNew()) {
				numbers.Add(number());
			}
		}
		return numbers;
	}

	[Fact]
	public void CountdownsGiveEachNumberOnceAndFinishAfterFourSeconds() {
		Engine.Reset();
		GameTime.StartGameBeginCountDown(3);
		GameTime.StartGameFinishCountDown(3);
		float seconds;
		List<int> begin = Count(() => GameTime.Update(0.02f), GameTime.HasNewGameBeginNumber, GameTime.GetNewGameBeginNumber, GameTime.IsGameBeginCountDownFinished, out seconds);
		Assert.Equal(new[] { 3, 2, 1, 0 }, begin);
		// 4 s at 0.02 s per tick is about 200 ticks, covering the numbers 3, 2, 1 and 0.
		Assert.InRange(seconds, 3.99f, 4.03f);
		// After the begin countdown ends, Update alone yields no begin or finish number, so the
		// finish countdown moves only through UpdateFinishCountDown.
		GameTime.Update(0.02f);
		Assert.False(GameTime.HasNewGameBeginNumber());
		Assert.False(GameTime.HasNewGameFinishNumber());
		Assert.False(GameTime.IsGameFinishCountDownFinished());
		List<int> finish = Count(() => GameTime.UpdateFinishCountDown(0.02f), GameTime.HasNewGameFinishNumber, GameTime.GetNewGameFinishNumber, GameTime.IsGameFinishCountDownFinished, out seconds);
		Assert.Equal(new[] { 3, 2, 1, 0 }, finish);
		Assert.InRange(seconds, 3.99f, 4.03f);
	}

	[Fact]
	public void LevelTasksCountNameAndReset() {
		Hud(0);
		LevelTaskData.Reset();
		LevelTaskData.CrashSpecificCarType = 3;
		GameCarFightData player = Car(0);
		GameCarFightData target = Car(2);
		target.AICarType = 3;
		target.suffer(player, Weapons.WeaponType.Rocket, "CarBody", 10000, 1);
		// Both the rocket kill and the ExplosionSelf kill count toward CrashAnyCar and
		// CrashCarViaProps, which gives 2 each. Only the rocket kill hits car type 3.
		Car(1).suffer(player, Weapons.WeaponType.ExplosionSelf, "CarBody", 10000, 1);
		// A hit with no attacker destroys the player, which counts as one Death.
		player.suffer(null, Weapons.WeaponType.None, "CarBody", 10000, 1);
		LevelTaskData.GameTime = 42;
		Dictionary<string, int> done = new Dictionary<string, int>();
		for (int id = LevelTaskData.TaskIDDeath; id <= LevelTaskData.TaskIDCrashCarViaProps; id++) {
			// Dictionary.Add throws on a repeated key, so this loop also checks that the 15 task
			// names are distinct.
			done.Add(LevelTaskData.GetTaskName(id), LevelTaskData.GetTaskNumberDone(id));
		}
		Assert.Equal(15, done.Count);
		Assert.Equal(1, done["Death"]);
		Assert.Equal(2, done["CrashAnyCar"]);
		Assert.Equal(1, done["CrashSpecificCar"]);
		Assert.Equal(1, done["CrashSpecificCarViaRocket"]);
		Assert.Equal(1, done["CrashCarViaExplosionSelf"]);
		Assert.Equal(2, done["CrashCarViaProps"]);
		// The two kills give a Score of 200.
		Assert.Equal(200, done["Score"]);
		Assert.Equal(42, done["GameTime"]);
		LevelTaskData.Reset();
		Assert.Equal(0, LevelTaskData.GetTaskNumberDone(LevelTaskData.TaskIDCrashAnyCar));
		Assert.Equal(-1, LevelTaskData.CrashSpecificCarType);
	}

	[Fact]
	public void KillFeedShowsKillsAndDeaths() {
		Reset(0, false);
		GameObject hud = new GameObject("Kills");
		hud.active = false;
		KillDisplay display = hud.AddComponent<KillDisplay>();
		display.otherKill = new UILabel[] { Label(hud), Label(hud) };
		display.blood = Hidden(hud);
		display.killLogo = Hidden(hud);
		UILabel settlement = Label(hud);
		settlement.gameObject.AddComponent<SettlementMessage>();
		hud.active = true;
		Engine.Step();
		GameCarFightData player = Car(0);
		// Newest kill-feed entries go into otherKill[0] and older ones move down. Kills and deaths
		// of the player appear in the settlement label and the killLogo or blood sprites, not in
		// the feed.
		Car(2).suffer(Car(1), Weapons.WeaponType.Bomb, "CarBody", 10000, 1);
		Assert.Equal("Hunter destroyed Blaze", display.otherKill[0].text);
		Assert.Equal("Hunter destroyed Blaze", settlement.text);
		Assert.False(display.killLogo.gameObject.active);
		Car(3).suffer(player, Weapons.WeaponType.Rocket, "CarBody", 10000, 1);
		Assert.True(display.killLogo.gameObject.active);
		Assert.False(display.blood.gameObject.active);
		Assert.Equal("You destroyed Viper", settlement.text);
		Car(4).suffer(null, Weapons.WeaponType.None, "CarBody", 10000, 1);
		// A car destroyed with no attacker shows its name with no victim. The player's own kill
		// did not enter the feed, so otherKill[1] still shows the first entry.
		Assert.Equal("Rocco destroyed", display.otherKill[0].text);
		Assert.Equal("Hunter destroyed Blaze", display.otherKill[1].text);
		player.suffer(Car(5), Weapons.WeaponType.Rocket, "CarBody", 10000, 1);
		Assert.True(display.blood.gameObject.active);
		Assert.Equal("Duke destroyed You", settlement.text);
		Assert.Equal("Rocco destroyed", display.otherKill[0].text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WidgetsShowWeaponFrameRateNameAndLife() {
		Reset(0, false);
		GameObject hud = new GameObject("Widgets");
		hud.active = false;
		PropUsageCondition prop = hud.AddComponent<PropUsageCondition>();
		UISprite icon = Hidden(hud);
		hud.AddComponent<WeaponController>().icon = icon;
		ShowFPS fps = hud.AddComponent<ShowFPS>();
		fps.m_FPS = Label(hud);
		GameCarFightData car = Car(1);
		UILabel name = Label(hud);
		name.gameObject.AddComponent<DriverInfoDisplay>().SetFollowingObject(car.transform);
		DriverBloodDisplay blood = hud.AddComponent<DriverBloodDisplay>();
		blood.SetCar(car.gameObject);
		UISprite bar = Label(hud).gameObject.AddComponent<UISprite>();
		blood.SetDisplay(bar);
		blood.SetDriverName(name);
		hud.active = true;
		Engine.Step();
		// Setting a weapon shows the icon under the weapon type's name, and hide turns it off
		// again.
		prop.setWeapon(Weapons.WeaponType.TrackRocket);
		Assert.True(icon.gameObject.active);
		Assert.Equal("TrackRocket", icon.spriteName);
		prop.hide();
		Assert.False(icon.gameObject.active);
		car.transform.position = new Vector3(5, 1, 7);
		car.suffer(null, Weapons.WeaponType.None, "CarBody", 30, 1);
		// After 1.1 s of running, the expected frame-rate label reads 50. The name label sits 2
		// units above the car. 30 damage leaves the life bar filled to 0.7.
		Engine.Run(1.1f);
		Assert.Equal("FPS:50", fps.m_FPS.text);
		Assert.Equal(new Vector3(5, 3, 7), name.transform.position);
		Assert.Equal(0.7f, bar.fillAmount, 3);
		Assert.Empty(Engine.Exceptions);
	}
}
