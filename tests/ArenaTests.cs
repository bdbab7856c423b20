/*
 * Runs level 1 of scene 0 end to end through GameHost and Engine frames. It checks where the setup
 * puts the cars, and how pickups, weapons, kills, the crown and the poisoned water change lives,
 * scores and counters. It also checks how the player's car answers input and the HUD. Each test
 * resets the engine and then builds its arena, whose list holds AI cars 0 to 3 and then the player
 * at 4. Place and Prop set a car down still or arm it and fetch its prop, so that one Engine.Step
 * or begin() shows one effect. Recorder keeps the messages handed to it, so tests can check them
 * by their what code.
 */
using System.Collections.Generic;
using System.Reflection;
using DoodleTool;
using UnityEngine;
using Xunit;

public class ArenaTests {
	/// <summary>
	/// Keeps each message handed to handleMessage. Last gives the latest one with the given what
	/// code, or null when none came. Tests that create one call remove on it at the end.
	/// </summary>
	class Recorder : MessageHandler {
		public List<Message> got = new List<Message>();
		public override void handleMessage(Message msg) { got.Add(msg); }
		public Message Last(int what) { return got.FindLast(m => m.what == what); }
	}

	// The arena of level 1 as the host builds it, after its first frame: the AI cars, then the player's.
	static List<GameObject> Arena(int mode, bool guide = false) {
		PlayerPrefs.DeleteAll();
		GlobalManager.setModeIndex(mode);
		GlobalManager.setUnitySceneIndex(0);
		GlobalManager.setLevelNo(1);
		GlobalManager.setPlayerCarType(1);
		GlobalManager.SetGuideInGame(guide);
		GlobalManager.SetGuideKingCup(guide);
		// These flags are static and outlive a test, so they are cleared here; the driving test
		// below turns ControllCarSpeed on.
		MobileCarController.GuideController = false;
		MobileCarController.ControllCarSpeed = false;
		GameHost.BuildArena();
		Engine.Step();
		return GameHost.Cars();
	}

	static T Of<T>(GameObject car) where T : class { return car.GetComponent<T>(); }

	/// <summary>
	/// Arms the car with the type, then returns the PropController on the child named by the type's
	/// ToString, so calling begin on it fires the prop at once.
	/// </summary>
	static PropController Prop(GameObject car, Weapons.WeaponType type) {
		Of<Weapons>(car).arm(type, true);
		return car.transform.Find(type.ToString()).GetComponent<PropController>();
	}

	/// <summary>
	/// With rotation and velocity cleared the car stands still facing +z, so offsets in z lie
	/// straight ahead of it.
	/// </summary>
	static void Place(GameObject car, Vector3 position) {
		car.transform.position = position;
		car.transform.rotation = Quaternion.identity;
		car.rigidbody.velocity = Vector3.zero;
	}

	[Fact]
	public void AISetupPlacesTheLevelsCarsAndHandsEveryCarTheCombatants() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		Assert.Equal(5, cars.Count);
		GameCarFightData first = Of<GameCarFightData>(cars[0]);
		// level 1's first car is the player's type 1, so it becomes AITransferCar[0] = 3
		Assert.Equal(3, first.AICarType);
		Assert.Equal(1, LevelTaskData.CrashSpecificCarType);
		Assert.Equal(Scene.getCarPositions(0)[0].y + CarInfos.CarYAdjust[2], cars[0].transform.position.y, 3);
		Assert.Equal(80, first.life);
		// maxSpeed comes out as 80 / 3.6, about 22.22.
		Assert.Equal(80 / 3.6f, Of<Drivetrain>(cars[0]).maxSpeed, 3);
		Assert.Null(Of<AxisCarController>(cars[0]));
		Assert.NotNull(Of<AICarController>(cars[0]));
		// The AI cars get driverNo 1 to 4 in order, and the player's car gets 0.
		Assert.Equal(new[] { 1, 2, 3, 4, 0 }, cars.ConvertAll(c => Of<GameCarFightData>(c).driverNo).ToArray());
		foreach (GameObject car in cars) {
			List<Transform> others = Of<GameCarFight>(car).getOtherCars();
			Assert.Equal(4, others.Count);
			Assert.False(others.Contains(car.transform));
		}
		Transform names = GameHost.game.GetComponent<AICarsSetup>().namesParent.transform;
		// There is one name label per AI car, and the first sits 2 above the first car.
		Assert.Equal(4, names.childCount);
		Assert.Equal(cars[0].transform.position + new Vector3(0, 2, 0), names.GetChild(0).position);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheGuideKeepsOnlyTheFirstCarUntilThePlayersFirstKill() {
		Engine.Reset();
		List<GameObject> cars = Arena(0, true);
		// With the guide on, only the first AI car is shown, at x = 28. The player's 1000-damage
		// rocket kills it, and that brings in the other three.
		Assert.True(cars[0].active);
		Assert.Equal(28, cars[0].transform.position.x, 3);
		Assert.False(cars[1].active || cars[2].active || cars[3].active);
		Of<GameCarFightData>(cars[4]).hit(Of<GameCarFightData>(cars[0]), Weapons.WeaponType.Rocket, 1000);
		Assert.True(cars[1].active && cars[2].active && cars[3].active);
		// a second kill brings nothing back
		cars[1].SetActiveRecursively(false);
		Of<GameCarFightData>(cars[4]).hit(Of<GameCarFightData>(cars[2]), Weapons.WeaponType.Rocket, 1000);
		Assert.False(cars[1].active);
	}

	[Fact]
	public void ACarDrivingThroughAPickupIsArmedAndThePickupGoesBackToItsPool() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		Recorder rec = new Recorder();
		// 4 s of countdown, then a pickup every 2 s; the list shows those made before the last tick
		Engine.Run(5.5f);
		Assert.Empty(GameHost.game.GetComponentsInChildren<SceneWeapon>());
		Engine.Run(3.5f);
		// The first pickup in the generator's container must sit on one of scene 0's weapon points
		// and carry a type that, converted by transfer, level 1 offers.
		List<Transform> pickups = GameHost.game.GetComponent<DynamicObjectGenerator>().getContainer();
		Assert.NotEmpty(pickups);
		Transform pickup = pickups[0];
		Weapons.WeaponType type = pickup.GetComponent<SceneWeapon>().weaponType;
		Assert.Contains(pickup.position, Scene.getWeaponPosition(0));
		Assert.Contains(Weapons.transfer(type), LevelDataContainer.getLevelProps(1));
		Place(cars[0], pickup.position + new Vector3(20, 0, 0));
		// With the first AI car placed 20 away, its pickup search must pick this one.
		Assert.Same(pickup, Of<AISceneWeaponsController>(cars[0]).findTargetWeapon());
		Place(cars[4], pickup.position);
		Engine.Step();
		// Set right on the pickup, the player takes it in one frame. The car is armed with its
		// type, the pickup is hidden, and a message with what 6 carries the converted type.
		Assert.Equal(type, Of<Weapons>(cars[4]).getWeaponType());
		Assert.False(pickup.gameObject.active);
		Assert.Equal(Weapons.transfer(type), rec.Last(6).value1);
		// level 1 has NO2 and rockets
		GameObject prefab = type == Weapons.WeaponType.NO2 ? PrefabSources.GetSceneWeaponNo2() : PrefabSources.GetSceneWeaponRocket();
		// Obtaining from the matching prefab's pool gives back the same object, so a taken pickup
		// goes back to its pool.
		Assert.Same(pickup.gameObject, Pools.obtain(prefab));
		rec.remove();
	}

	[Fact]
	public void AnAICarFiresAtARivalInItsAimAndBlowsUpNextToOne() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		Engine.Run(4.1f);
		GameCarFightData player = Of<GameCarFightData>(cars[4]);
		Prop(cars[0], Weapons.WeaponType.Rocket);
		Place(cars[0], new Vector3(500, 0, 0));
		// The player sits 30 ahead of the rocket car and 1 to the side. After two frames the
		// rocket is spent and the player has been hit.
		Place(cars[4], new Vector3(501, 0, 30));
		Engine.Step();
		Engine.Step();
		// 30 damage at the level's attack of 60 %
		Assert.Equal(100 - 18, player.life);
		Assert.Equal(Weapons.WeaponType.None, Of<Weapons>(cars[0]).getWeaponType());
		Prop(cars[1], Weapons.WeaponType.ExplosionSelf);
		Place(cars[1], new Vector3(500, 0, 200));
		// The self-exploding car is 3 from the player, who loses 36 and is left with 46.
		Place(cars[4], new Vector3(500, 0, 197));
		Engine.Step();
		Assert.Equal(82 - 36, player.life);
		// invincibility waits for a rival within 20, then holds off hits
		GameCarFightData third = Of<GameCarFightData>(cars[2]);
		Prop(cars[2], Weapons.WeaponType.Invincible);
		Place(cars[2], new Vector3(500, 0, 400));
		Engine.Step();
		Assert.Equal(Weapons.WeaponType.Invincible, Of<Weapons>(cars[2]).getWeaponType());
		// Alone, the third car holds its invincibility unused. With the player 15 away, inside 20,
		// it uses it, so the player's 50-damage bomb leaves its 80 unchanged.
		Place(cars[4], new Vector3(500, 0, 415));
		Engine.Step();
		player.hit(third, Weapons.WeaponType.Bomb, 50);
		Assert.Equal(80, third.life);
	}

	[Fact]
	public void AKillStopsTheCarAndReachesMessagesScoresAndCounters() {
		Engine.Reset();
		List<GameObject> cars = Arena(3);
		Recorder rec = new Recorder();
		GameCarFightData player = Of<GameCarFightData>(cars[4]), victim = Of<GameCarFightData>(cars[0]);
		Place(cars[4], new Vector3(500, 0, 0));
		Place(cars[0], new Vector3(500, 0, 20));
		cars[0].rigidbody.velocity = new Vector3(0, 0, 5);
		victim.life = 20;
		Engine.Step();
		UISprite bar = GameHost.game.GetComponent<AICarsSetup>().namesParent.transform.GetChild(0).GetChild(0).Find("Blood").GetComponent<UISprite>();
		// The victim drives off at 5 along z with 20 life. After a frame its name bar shows 20 /
		// 80 = 0.25, 80 being an AI car's starting life.
		Assert.Equal(0.25f, bar.fillAmount);
		Prop(cars[4], Weapons.WeaponType.Rocket).begin();
		Assert.Equal(0, victim.life);
		Assert.Equal(Vector3.zero, cars[0].rigidbody.velocity);
		// Message 25 carries the killer's driverNo (0, the player), the victim and the weapon's
		// name, and message 5 carries the kill score.
		Message kill = rec.Last(25);
		Assert.Equal(0, kill.value1);
		Assert.Same(victim, kill.obj1);
		Assert.Equal("Rocket", kill.str1);
		Assert.Equal(GameCarFightData.KillScore, rec.Last(5).value1);
		Assert.Equal(GameCarFightData.KillScore, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		Assert.Equal(1, GameData.getKillCount());
		Assert.Equal(1, LevelTaskData.CrashAnyCarNum);
		Assert.Equal(1, LevelTaskData.CrashCarNumViaRocket);
		Assert.Equal(1, LevelTaskData.CrashCarNumViaProps);
		// The specific-car counter stays 0: the victim's AICarType is 3 in level 1, while
		// CrashSpecificCarType is 1.
		Assert.Equal(0, LevelTaskData.CrashSpecificCarNum);
		// invincibility holds off hits for its while
		Prop(cars[4], Weapons.WeaponType.Invincible).begin();
		Of<GameCarFightData>(cars[1]).hit(player, Weapons.WeaponType.Bomb, 50);
		Assert.Equal(100, player.life);
		Engine.Run(Invincible.Duration + 0.1f);
		Of<GameCarFightData>(cars[1]).hit(player, Weapons.WeaponType.Bomb, 50);
		// After the invincibility ends, the same 50-damage bomb costs 30, which is 60 % of it, so
		// 100 drops to 70.
		Assert.Equal(70, player.life);
		rec.remove();
	}

	[Fact]
	public void ACarTakesTheCrownCarriesItAndScoresAtTheDestination() {
		Engine.Reset();
		List<GameObject> cars = Arena(1, true);
		Recorder rec = new Recorder();
		Engine.Run(4.1f);
		Assert.True(KingCup.KingCupExits);
		KingCup cup = KingCup.INSTANCE;
		Place(cars[4], cup.GetTriggerTransform().position);
		Engine.Step();
		Assert.Same(cars[4], cup.getOwner());
		// Taking the crown gives the player 400 and counts one seize.
		Assert.Equal(400, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		Assert.Equal(1, LevelTaskData.SeizeKingCupTimes);
		Place(cars[4], new Vector3(-45, 4, 80));
		Engine.Step();
		// While carried, the crown rides 3 above its holder.
		Assert.Equal(cars[4].transform.position + new Vector3(0, 3, 0), cup.GetTriggerTransform().position);
		Place(cars[4], cup.getKingCupInfo().mDestination);
		Engine.Step();
		Engine.Step();
		// After two frames at the destination the delivery has added 2000 to the 400, sent message
		// 22, freed the crown and hidden its trigger.
		Assert.Equal(2400, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		Assert.Equal(1, LevelTaskData.CompleteKingCupTimes);
		Assert.NotNull(rec.Last(22));
		Assert.Null(cup.getOwner());
		Assert.False(cup.trigger.active);
		rec.remove();
	}

	[Fact]
	public void TheHoldersCrownCannotBeTouchedAwayAndDropsToTheGroundWhenItDies() {
		Engine.Reset();
		List<GameObject> cars = Arena(1, true);
		Engine.Run(4.1f);
		KingCup cup = KingCup.INSTANCE;
		cars[0].SetActiveRecursively(true);
		Place(cars[0], cup.GetTriggerTransform().position);
		Engine.Step();
		Place(cars[4], cars[0].transform.position);
		Engine.Step();
		// The first car took the crown, and the player touching the holder neither takes it nor
		// scores.
		Assert.Same(cars[0], cup.getOwner());
		Assert.Equal(0, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		// Another car's death leaves the crown with its holder.
		Of<GameCarFightData>(cars[1]).suffer(null, Weapons.WeaponType.None, "CarBody", 10000, 1);
		Assert.Same(cars[0], cup.getOwner());
		Of<GameCarFightData>(cars[4]).hit(Of<GameCarFightData>(cars[0]), Weapons.WeaponType.Rocket, 1000);
		// When the player kills the holder, the crown is freed with no score and counts as one
		// owner crash.
		Assert.Null(cup.getOwner());
		Assert.Equal(1, LevelTaskData.CrashKingCupOwerTimes);
		Assert.Equal(0, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		RaycastHit ground;
		Assert.True(Physics.Raycast(cars[0].transform.position, Vector3.down, out ground, 1000, 1 << GlobalManager.getSceneLayer()));
		// A ray down on the scene layer finds the ground under the dead holder. The crown must lie
		// 0.3 above that point with its trigger collider enabled.
		Assert.Equal(ground.point.y + 0.3f, cup.GetTriggerTransform().position.y, 3);
		Assert.True(cup.trigger.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void OutsideTheGuideCrownsComeLateComeAgainAfterADeliveryAndLeaveTheWater() {
		Engine.Reset();
		List<GameObject> cars = Arena(1);
		for (int i = 0; i != 4; i++) {
			// The four AI cars are turned off, so only the player can take the crown.
			cars[i].SetActiveRecursively(false);
		}
		Recorder rec = new Recorder();
		// 4 s of countdown, 10 s before the first crown, 3 s before it can be taken
		Engine.Run(13.8f);
		Assert.False(KingCup.KingCupExits);
		// By 17.3 s the crown is out and its trigger active.
		Engine.Run(3.5f);
		KingCup cup = KingCup.INSTANCE;
		Assert.True(cup.trigger.active);
		Place(cars[4], cup.GetTriggerTransform().position);
		Engine.Step();
		Place(cars[4], cup.getKingCupInfo().mDestination);
		Engine.Step();
		Engine.Step();
		Assert.Equal(2400, GameData.getScoreNumber(CarInfos.getPlayerDriverName()));
		Assert.Null(cup.getOwner());
		Assert.False(cup.trigger.active);
		// By the delivery, exactly two messages with what 8 have arrived.
		Assert.Equal(2, rec.got.FindAll(m => m.what == 8).Count);
		// a crown in the water goes to the nearest crown point, so does a holder's
		Engine.Run(3);
		Vector3 far = new Vector3(1500, GameHost.water.transform.position.y, 1500);
		List<Vector3> points = new List<Vector3>(Scene.getKingCupPosition(0));
		cup.GetTriggerTransform().position = far;
		Engine.Step();
		// The crown was set far out at water level. After one frame it must be at the crown point
		// nearest that spot, which the sort by squared distance puts first.
		points.Sort((a, b) => (a - far).sqrMagnitude.CompareTo((b - far).sqrMagnitude));
		Assert.Equal(points[0], cup.GetTriggerTransform().position);
		Place(cars[4], points[0]);
		Engine.Step();
		Place(cars[4], far + new Vector3(0, 20, 0));
		Engine.Step();
		Place(cars[4], far + new Vector3(0, 8.8f, 0));
		Engine.Step();
		// The player takes the crown, is lifted 20 above the water, then set 8.8 above it and
		// dies. The crown it carried ends on one of the crown points.
		Assert.Equal(0, Of<GameCarFightData>(cars[4]).life);
		Assert.Contains(cup.GetTriggerTransform().position, points);
		rec.remove();
	}

	[Fact]
	public void PoisonedWaterDestroysACarAndCarsOutsideTheHeightBandGoBackToTheirStart() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		Recorder rec = new Recorder();
		PoisonedWater water = GameHost.water;
		// the player 8.8 above the arena's water, still inside its height band
		Place(cars[4], new Vector3(0, -6.2f, 0));
		Vector3 start = cars[1].transform.position;
		// If y = -6.2 is 8.8 above the water, the surface is at -15. The second car is set 1 above
		// the scene's highest y.
		Place(cars[1], new Vector3(0, Scene.HighestY[0] + 1, 0));
		Engine.Step();
		Assert.Equal(0, Of<GameCarFightData>(cars[4]).life);
		// The player dies with no killer (-1), no score message and one death, and the water fixes
		// the camera. The second car is only sent back to its start, with its life untouched.
		Assert.Equal(-1, rec.Last(25).value1);
		Assert.Null(rec.Last(5));
		Assert.Equal(1, GameData.getDeadCount());
		Assert.True(water.carCameras.fixedView);
		Assert.Equal(start, cars[1].transform.position);
		Assert.Equal(80, Of<GameCarFightData>(cars[1]).life);
		rec.remove();
	}

	[Fact]
	public void ThePlayersCarIsHeldByTheCountdownThenDrivesTurnsAndKeepsTheSpeedLimit() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		GameObject car = cars[4];
		Vector3 start = car.transform.position;
		Input.SetAxis("Throttle", 1);
		Engine.Run(3);
		// Throttle is held through the countdown, so nothing moves in the first 3 s. Then the car
		// moves more than 1 along its heading, within 2 degrees.
		Assert.Equal(start, car.transform.position);
		Engine.Run(2);
		Vector3 moved = car.transform.position - start;
		Assert.True(moved.magnitude > 1);
		Vector3 forward = car.transform.forward;
		Assert.True(Vector2.Angle(new Vector2(moved.x, moved.z), new Vector2(forward.x, forward.z)) < 2);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.5f);
		Vector3 turned = car.transform.forward;
		Assert.True(Vector2.Angle(new Vector2(turned.x, turned.z), new Vector2(forward.x, forward.z)) > 5);
		Input.SetAxis("Horizontal", 0);
		// with the speed limit on, the throttle is cut above 3 m/s
		MobileCarController.ControllCarSpeed = true;
		// From rest under full throttle, 3 s with the limit on must end between 2.5 and 3.2.
		car.rigidbody.velocity = Vector3.zero;
		Engine.Run(3);
		Assert.InRange(car.rigidbody.velocity.magnitude, 2.5f, 3.2f);
		// coasting, the drag takes more than rolling alone
		MobileCarController.ControllCarSpeed = false;
		Input.SetAxis("Throttle", 0);
		// With no input from 30 along the heading, after a second the speed must be under 28.8.
		car.rigidbody.velocity = car.transform.forward * 30;
		Engine.Run(1);
		Assert.True(car.rigidbody.velocity.magnitude < 29 - 0.2f);
	}

	[Fact]
	public void AStuckPlayersCarIsLiftedThenSentBackToItsStart() {
		Engine.Reset();
		GameObject car = Arena(0)[4];
		Vector3 start = car.transform.position;
		// maxSpeed 0 keeps the car in place under throttle, so it counts as stuck.
		Of<Drivetrain>(car).maxSpeed = 0;
		Engine.Run(4.1f);
		// after 3 s still, more than 10 throttle and 10 brake frames lift it, 5 more after 3 s send it back
		Input.SetAxis("Throttle", 1);
		Engine.Run(3.5f);
		Input.SetAxis("Throttle", 0);
		Input.SetAxis("Brake", 1);
		Engine.Run(0.3f);
		Assert.Equal(start + new Vector3(0, 3, 0), car.transform.position);
		Engine.Run(3.2f);
		Assert.Equal(start, car.transform.position);
	}

	[Fact]
	public void InTheRaceACarPassingThePathsPointsInTurnScoresALap() {
		Engine.Reset();
		List<GameObject> cars = Arena(2);
		Recorder rec = new Recorder();
		Vector3[] path = Scene.getScenePatrol(0, 0);
		Place(cars[4], path[0]);
		Engine.Run(4.1f);
		for (int i = 1; i <= path.Length; i++) {
			Assert.Null(rec.Last(5));
			// The player is set on each point in turn, and the modulo brings it back to point 0.
			// No lap may be scored before that last step, which sends message 5 with the player's
			// name and lap 1.
			Place(cars[4], path[i % path.Length]);
			Engine.Step();
		}
		Assert.Equal(CarInfos.getPlayerDriverName(), rec.Last(5).str1);
		Assert.Equal(1, rec.Last(5).value1);
		// race pickups come three at a time, the first group 3 s after the countdown
		SceneWeapon[] pickups;
		// Frames run until a pickup exists or 10 s pass. The first group must appear near 7 s (4 s
		// of countdown plus 3), on the scene's first three weapon points in order.
		while ((pickups = GameHost.game.GetComponentsInChildren<SceneWeapon>()).Length == 0 && Time.time < 10) {
			Engine.Step();
		}
		Assert.InRange(Time.time, 6.9f, 7.1f);
		Vector3[] points = Scene.getWeaponPosition(0);
		Assert.Equal(new[] { points[0], points[1], points[2] }, System.Array.ConvertAll(pickups, p => p.transform.position));
		rec.remove();
	}

	[Fact]
	public void ADeadCarTakesNoDamageAndPicksUpNothing() {
		Engine.Reset();
		List<GameObject> cars = Arena(0);
		Recorder rec = new Recorder();
		GameCarFightData victim = Of<GameCarFightData>(cars[0]);
		// a hit sends the AI car after its attacker
		Of<GameCarFightData>(cars[4]).hit(victim, Weapons.WeaponType.Rocket, 10);
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		object machine = typeof(AICarController).GetField("currentStateMachine", Hidden).GetValue(Of<AICarController>(cars[0]));
		CarState state = (CarState)typeof(CarStateMachine_Mode1).GetField("mCurrentState", Hidden).GetValue(machine);
		Assert.IsType<StateAttack>(state);
		Assert.Same(cars[4].transform, state.target);
		Of<GameCarFightData>(cars[4]).hit(victim, Weapons.WeaponType.Rocket, 1000);
		Of<GameCarFightData>(cars[4]).hit(victim, Weapons.WeaponType.Rocket, 1000);
		// Two killing hits make only one kill message and one kill.
		Assert.Single(rec.got.FindAll(m => m.what == 25));
		Assert.Equal(1, GameData.getKillCount());
		Place(cars[0], new Vector3(600, 0, 0));
		GameObject pickup = Pools.obtain(PrefabSources.GetSceneWeaponRocket());
		pickup.transform.position = cars[0].transform.position;
		Engine.Step();
		Assert.Equal(Weapons.WeaponType.None, Of<Weapons>(cars[0]).getWeaponType());
		// A rocket pickup set on the dead car leaves it unarmed and the pickup still active.
		Assert.True(pickup.active);
		rec.remove();
	}

	[Fact]
	public void AHiddenCarTakesNoHits() {
		Engine.Reset();
		List<GameObject> cars = Arena(0, true);
		GameCarFightData shown = Of<GameCarFightData>(cars[0]), hidden = Of<GameCarFightData>(cars[3]);
		// the hidden car lies nearer, ahead and in the blast
		Place(cars[4], new Vector3(500, 0, 0));
		Place(cars[3], new Vector3(500, 0, 4));
		Place(cars[0], new Vector3(500, 0, 6));
		shown.life = 200;
		Prop(cars[4], Weapons.WeaponType.TrackRocket).begin();
		Prop(cars[4], Weapons.WeaponType.Rocket).begin();
		Prop(cars[4], Weapons.WeaponType.Bomb).begin();
		// The three props cost the shown car 40 + 30 + 50 = 120 of its 200, while the inactive car
		// keeps its 80.
		Assert.Equal(200 - 40 - 30 - 50, shown.life);
		Assert.Equal(80, hidden.life);
		Assert.False(cars[3].active);
	}

	[Fact]
	public void ThePlayersPickupShowsOnTheHudAndAClickFiresIt() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GlobalManager.setModeIndex(3);
		GlobalManager.setUnitySceneIndex(0);
		GlobalManager.setLevelNo(1);
		GlobalManager.setPlayerCarType(1);
		GlobalManager.SetGuideInGame(false);
		// This arena starts through Install and the scene switch, and is stepped until the game
		// exists and then once more.
		GameHost.Install();
		SceneSwitcher.SwitchToGame();
		while (GameHost.game == null) {
			Engine.Step();
		}
		Engine.Step();
		List<GameObject> cars = GameHost.Cars();
		GameObject car = cars[4];
		UISprite icon = GameHost.weapon.GetComponent<WeaponController>().icon;
		// the player drives onto a rocket pickup
		Transform pickup = null;
		for (int i = 0; i < 3000 && pickup == null; i++) {
			Engine.Step();
			pickup = GameHost.game.GetComponent<DynamicObjectGenerator>().getContainer().Find(p => p.gameObject.active
				&& p.GetComponent<SceneWeapon>().weaponType == Weapons.WeaponType.Rocket);
		}
		// Up to 3000 frames are given for an active rocket pickup. The car, facing +z, is then set
		// 10 short of it and driven in for up to 100 frames, until the icon shows.
		Place(car, pickup.position - new Vector3(0, 0, 10));
		Input.SetAxis("Throttle", 1);
		for (int i = 0; i < 100 && !icon.gameObject.active; i++) {
			Engine.Step();
		}
		Input.SetAxis("Throttle", 0);
		Assert.Equal("Rocket", icon.spriteName);
		Assert.True(icon.gameObject.active);
		GameCarFightData rival = Of<GameCarFightData>(cars[0]);
		Place(cars[0], car.transform.position + car.transform.forward * 20);
		rival.life = 30;
		// With the rival 20 ahead on 30 life, the click fires the held rocket, kills it, hides the
		// icon and shows the kill logo.
		GameHost.weapon.SendMessage("OnClick");
		Assert.Equal(0, rival.life);
		Assert.False(icon.gameObject.active);
		Assert.Equal(1, GameData.getKillCount());
		Assert.Equal(1, LevelTaskData.CrashCarNumViaRocket);
		Assert.True(GameHost.killDisplay.killLogo.gameObject.active);
		// nothing held: a click changes nothing
		GameHost.weapon.SendMessage("OnClick");
		Assert.Equal(1, GameData.getKillCount());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APickupTakenWhileEverySlotIsFullIsMadeAgain() {
		Engine.Reset();
		GlobalManager.setUnitySceneIndex(0);
		GlobalManager.setLevelNo(1);
		// The strategy is built on its own, outside any arena, with only scene and level set.
		WeaponGenerationStrategy strategy = new WeaponGenerationStrategy(new GameObject("Pickups"), 2);
		for (int i = 0; i != strategy.getMaxWeapons(); i++) {
			strategy.generateWeapon(i);
		}
		strategy.updateAllVisibleWeapons(-1);
		// a tick with every slot full finds none
		strategy.update(2);
		// Resetting the first pickup acts as it being taken while every slot is full.
		strategy.getContainer()[0].GetComponent<SceneWeapon>().reset();
		// the first tick frees the taken slot, the next fills it
		strategy.update(2);
		strategy.update(2);
		strategy.updateAllVisibleWeapons(-1);
		// Two ticks later the container is back to its full count.
		Assert.Equal(strategy.getMaxWeapons(), strategy.getContainer().Count);
	}
}
