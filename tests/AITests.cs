/*
 * Exercises the AI car state machines in the combat (0), crown (1) and race (2) modes of scene 0,
 * level 1, and the A* route search on small and per-scene graphs. Arena builds the arena, runs two
 * frames and returns the AI cars. The helpers reach each car's private state machine and current
 * state by reflection, so tests can read and force states. Watch advances whole Engine frames and
 * collects state types, while Update drives one car's machine alone. Hit sends a telegram through
 * the dispatcher singleton, the way a hit would.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DoodleTool;
using UnityEngine;
using Xunit;

public class AITests {
	/// <summary>
	/// GetField returns null for a name it cannot find, so renaming any private field read below
	/// fails these tests with a NullReferenceException at run time, not at compile time.
	/// </summary>
	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

	// The arena as the host builds it, after the first frames have run AICarsSetup and the cars' Start.
	static List<GameObject> Arena(int mode) {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GlobalManager.setModeIndex(mode);
		GlobalManager.setUnitySceneIndex(0);
		GlobalManager.setLevelNo(1);
		GlobalManager.setPlayerCarType(1);
		GlobalManager.SetGuideInGame(false);
		GlobalManager.SetGuideKingCup(false);
		GameHost.BuildArena();
		Engine.Step();
		Engine.Step();
		// Only cars with an AICarController are kept, so the player's car is left out and index 0
		// is the first AI car.
		return GameHost.Cars().FindAll(car => car.GetComponent<AICarController>() != null);
	}

	/// <summary>
	/// The cast needs the controller's machine to be a CarStateMachine_Mode1 or a subclass, in the
	/// crown and race modes too; any other type throws InvalidCastException.
	/// </summary>
	static CarStateMachine_Mode1 Machine(GameObject car) {
		return (CarStateMachine_Mode1)typeof(AICarController).GetField("currentStateMachine", Hidden).GetValue(car.GetComponent<AICarController>());
	}

	static CarState State(GameObject car) {
		return (CarState)typeof(CarStateMachine_Mode1).GetField("mCurrentState", Hidden).GetValue(Machine(car));
	}

	/// <summary>
	/// Calls the machine directly and drops its outputs, so no Engine frame runs and neither this
	/// car nor the others move; a car held like this can be made to count as stuck.
	/// </summary>
	static void Update(GameObject car, int frames) {
		float throttle, brake, steer;
		for (int i = 0; i < frames; i++) {
			Machine(car).update(out throttle, out brake, out steer);
		}
	}

	static bool Armed(GameObject car) {
		return car.GetComponent<Weapons>().getWeaponType() != Weapons.WeaponType.None;
	}

	static void Hit(GameObject car, GameObject attacker, float delay = 0) {
		AICarMessageDispatcher.getInstance().dispatchMessage(delay, attacker.GetComponent<GameCarFightData>().driverNo,
			car.GetComponent<GameCarFightData>().driverNo, MessageType.BeAttacked, attacker);
	}

	// Runs the frame loop, recording every state each car is in.
	static HashSet<Type> Watch(List<GameObject> cars, float seconds, Func<bool> until = null) {
		HashSet<Type> seen = new HashSet<Type>();
		// The stop condition is checked before each frame and states are read after it, so the
		// starting state is never recorded. With a step of 0.02 s, 20 seconds is at most 1000
		// frames.
		for (int i = 0; i < seconds / Time.deltaTime && (until == null || !until()); i++) {
			Engine.Step();
			foreach (GameObject car in cars) {
				seen.Add(State(car).GetType());
			}
		}
		return seen;
	}

	[Fact]
	public void CombatCarsPatrolThenHuntAndRamRivals() {
		List<GameObject> cars = Arena(0);
		Vector3 start = cars[0].transform.position;
		// level 1's cars start unarmed: they take pickups on their loops before they hunt
		Assert.False(cars.Exists(Armed));
		// If no car arms within 20 s the loop just runs out; either way only StatePatrol may have
		// appeared so far.
		HashSet<Type> seen = Watch(cars, 20, () => cars.Exists(Armed));
		Assert.Equal(new HashSet<Type> { typeof(StatePatrol) }, seen);
		seen = Watch(cars, 40);
		Assert.Contains(typeof(StatePatrol), seen);
		Assert.Contains(typeof(StateAttackOnRoad), seen);
		Assert.Contains(typeof(StateAttack), seen);
		Assert.Contains(typeof(StateBackToPatrol), seen);
		Assert.True((cars[0].transform.position - start).magnitude > 10);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CrownCarsChaseTheCrownAndTheHolderCarriesIt() {
		List<GameObject> cars = Arena(1);
		// The loop ends once the crown exists, and one more frame passes before every car's target
		// is checked.
		Watch(cars, 20, () => KingCup.INSTANCE != null);
		Engine.Step();
		foreach (GameObject car in cars) {
			Assert.Same(KingCup.INSTANCE.trigger.transform, State(car).target);
		}
		Watch(cars, 90, () => KingCup.INSTANCE.getOwner() != null);
		GameObject holder = KingCup.INSTANCE.getOwner();
		Assert.Contains(holder, cars);
		Assert.IsType<StateKingCupDestination>(State(holder));
		// the crown rides on its holder: the others keep after it
		foreach (GameObject car in cars) {
			if (car != holder) {
				Assert.True(State(car) is StateKingCupOnRoad || State(car) is StateKingCupPickup || State(car) is StateBack);
			}
		}
		// Only the holder is watched now, for up to 60 s or until it loses the crown, and
		// StateKingCupDrop must be among its states.
		Assert.Contains(typeof(StateKingCupDrop), Watch(new List<GameObject> { holder }, 60, () => KingCup.INSTANCE.getOwner() == null));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RaceCarsFollowTheirLoopsAndNeverAttack() {
		List<GameObject> cars = Arena(2);
		Vector3[] loop = Scene.getScenePatrol(0, 0);
		// One set per car holds the loop indexes it came within 15 of. Distance uses x and z only,
		// and 15 * 15 = 225 is compared with the squared distance.
		List<HashSet<int>> reached = cars.ConvertAll(car => new HashSet<int>());
		bool braked = false;
		for (int i = 0; i < 30 / Time.deltaTime; i++) {
			Engine.Step();
			for (int c = 0; c < cars.Count; c++) {
				Assert.IsType<StateRacePatrol>(State(cars[c]));
				// only a sharp turn ahead makes a patrolling car brake
				braked |= State(cars[c]).mBrakeInput == 1;
				Vector3 p = cars[c].transform.position;
				int nearest = StatePatrol.nearestPoint(loop, p);
				if (DoodleMath.DistanceSquare(p.x, p.z, loop[nearest].x, loop[nearest].z) < 15 * 15) {
					reached[c].Add(nearest);
				}
			}
		}
		foreach (HashSet<int> points in reached) {
			Assert.True(points.Count >= 3);
		}
		Assert.True(braked);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AStarFindsTheShortestRouteBetweenTheNearestPoints() {
		UnityEngine.Engine.Reset();
		// 4 -> 1 -> 2 -> 0 costs 10 + 7 + 7 = 24, 4 -> 3 -> 0 costs 15 + 15 = 30 (Manhattan)
		Vector2[] p = { new Vector2(0, 0), new Vector2(5, 5), new Vector2(5, -2), new Vector2(5, -10), new Vector2(10, 0) };
		AStar astar = new AStar(5);
		foreach (Vector2i e in new[] { new Vector2i(4, 1), new Vector2i(1, 2), new Vector2i(2, 0), new Vector2i(4, 3), new Vector2i(3, 0) }) {
			astar.addEdge(e.x, p[e.x].x, p[e.x].y, e.y, p[e.y].x, p[e.y].y);
		}
		// End and start are positions, not indexes. The expected route shows each snaps to the
		// nearest graph point: (-1, 1) to point 0 at (0, 0), and (11, 1) to point 4 at (10, 0).
		astar.setEndPoint(-1, 1);
		astar.setStartPoint(11, 1);
		// Capacity 2 is below the four entries expected, so the array must grow. getValue is
		// sliced to Length because its array may be longer than the entries in use.
		DoodleIntArray route = new DoodleIntArray(2);
		astar.getAStarPath(route);
		// The path comes out end first, 0, 2, 1, 4 here, and reversing puts the start first.
		route.reverse();
		Assert.Equal(new[] { 4, 1, 2, 0 }, route.getValue()[..route.Length]);
	}

	[Fact]
	public void EveryArenaGraphJoinsItsStartToItsEnd() {
		UnityEngine.Engine.Reset();
		for (int scene = 0; scene < 5; scene++) {
			Vector2[] p = Scene.getSceneAStar(scene);
			AStar astar = new AStar(p.Length);
			foreach (Vector2i e in Scene.getSceneAStarEdge(scene)) {
				astar.addEdge(e.x, p[e.x].x, p[e.x].y, e.y, p[e.y].x, p[e.y].y);
			}
			astar.setEndPointIndx(0);
			astar.setStartPointIndex(p.Length - 1);
			DoodleIntArray route = new DoodleIntArray(2);
			astar.getAStarPath(route);
			// Without a reverse the route is end first, so its last entry must be the start index.
			// This checks only that the search reaches the start from the end.
			Assert.Equal(p.Length - 1, route.getValue()[route.Length - 1]);
		}
	}

	[Fact]
	public void TelegramsReachTheirCarAtOnceOrWhenDue() {
		List<GameObject> cars = Arena(0);
		// the countdown holds the cars: only telegrams change their states
		Hit(cars[0], cars[1]);
		// An immediate telegram switches the victim before any frame runs and leaves the
		// attacker's state alone.
		Assert.IsType<StateAttack>(State(cars[0]));
		Assert.Same(cars[1].transform, State(cars[0]).target);
		Assert.IsType<StatePatrol>(State(cars[1]));
		Hit(cars[2], cars[3], 1);
		// With a 1 s delay the car still patrols after 0.9 s and attacks after 1.1 s.
		Engine.Run(0.9f);
		Assert.IsType<StatePatrol>(State(cars[2]));
		Engine.Run(0.2f);
		Assert.IsType<StateAttack>(State(cars[2]));
		Assert.Same(cars[3].transform, State(cars[2]).target);
		Assert.IsType<StatePatrol>(State(cars[1]));
		Assert.Empty(Engine.Exceptions);
		// At life 40 the same telegram takes the car from StateAttack back to StatePatrol.
		cars[2].GetComponent<GameCarFightData>().life = 40;
		Hit(cars[2], cars[1]);
		Assert.IsType<StatePatrol>(State(cars[2]));
	}

	[Fact]
	public void StuckCarBacksUpThenResumes() {
		List<GameObject> cars = Arena(2);
		// held still by the countdown, the car is stuck after a second
		Update(cars[0], 55);
		Assert.IsType<StateBack>(State(cars[0]));
		Assert.Equal(1, State(cars[0]).mBrakeInput);
		Update(cars[0], 55);
		Assert.IsType<StateRacePatrol>(State(cars[0]));
	}

	[Fact]
	public void ACarCrawlingUnderInputGoesBackToItsStartButADeadOneCoastsOn() {
		List<GameObject> cars = Arena(0);
		GameObject car = cars[0];
		Vector3 start = car.transform.position;
		Drivetrain drivetrain = car.GetComponent<Drivetrain>();
		// With maxSpeed 0 the car cannot move under input. The 5-unit shift made after 4 s is
		// undone within 10.5 s by putting it back exactly at its start.
		drivetrain.maxSpeed = 0;
		Engine.Run(4);
		car.transform.position = start + new Vector3(5, 0, 0);
		Engine.Run(10.5f);
		Assert.Equal(start, car.transform.position);
		// it drives off, dies and stops: with no input, ten slow seconds leave it where it is
		drivetrain.maxSpeed = 30;
		Engine.Run(3);
		// At life 0 CarController.FixedUpdate zeroes throttle and brake and holds the handbrake,
		// so the car comes to rest. The same 10.5 s must then not move it back.
		car.GetComponent<GameCarFightData>().life = 0;
		Engine.Run(2);
		Vector3 stopped = car.transform.position;
		Engine.Run(10.5f);
		Assert.Equal(stopped, car.transform.position);
	}

	[Fact]
	public void AReplannedHuntStartsItsNewRouteAtItsFirstPoint() {
		List<GameObject> cars = Arena(0);
		CarState hunt = (CarState)typeof(CarStateMachine_Mode1).GetField("mStateAttackOnRoad", Hidden).GetValue(Machine(cars[0]));
		hunt.target = cars[1].transform;
		Machine(cars[0]).changeState(hunt);
		FieldInfo index = typeof(BaseAStarSearchState).GetField("mCurrentPathIndex", Hidden);
		// two points passed, then the re-plan comes due
		index.SetValue(hunt, 2);
		// With resetTimer at 10, one update re-plans, and the path index must drop from 2 back to
		// 0.
		typeof(BaseAStarSearchState).GetField("resetTimer", Hidden).SetValue(hunt, 10f);
		Update(cars[0], 1);
		Assert.Equal(0, index.GetValue(hunt));
	}

	[Fact]
	public void CrownTelegramForAnotherCarIsIgnored() {
		List<GameObject> cars = Arena(1);
		KingCupInfo info = new KingCupInfo();
		// Sent at once from sender -1 to the second car only; the first car must keep patrolling.
		AICarMessageDispatcher.getInstance().dispatchMessage(AICarMessageDispatcher.MSG_IMMEDIATELY, -1, cars[1].GetComponent<GameCarFightData>().driverNo, MessageType.KingCup_GotoDestination, info);
		Assert.IsType<StateKingCupDestination>(State(cars[1]));
		Assert.IsType<StatePatrol>(State(cars[0]));
	}

	[Fact]
	public void LostTargetEndsTheAttack() {
		List<GameObject> cars = Arena(0);
		cars[1].transform.position = cars[0].transform.position + new Vector3(0, 0, 20);
		Hit(cars[0], cars[1]);
		Update(cars[0], 1);
		Assert.IsType<StateAttack>(State(cars[0]));
		// Once the target's life is 0, a single update ends the attack in StateBackToPatrol.
		cars[1].GetComponent<GameCarFightData>().life = 0;
		Update(cars[0], 1);
		Assert.IsType<StateBackToPatrol>(State(cars[0]));
	}
}
