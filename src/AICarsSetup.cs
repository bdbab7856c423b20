/*
 * Spawns and configures the AI opponents for the current level when the scene starts. setup builds
 * an A* graph from the scene's points and edges. For each AI slot it then reads five ints from the
 * level data, swaps the car type if it matches the player's, and instantiates the prefab. It
 * replaces the car's player controllers with AICarController and AISceneWeaponsController and
 * applies attack, speed, life and weapon. It also creates a name label for each car, plus a health
 * bar in mode 3. During the in-game guide it hides some cars and labels until FinishGuideKill
 * shows them again, and Update later gives every car, including the player's, the full car list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DoodleTool;

public class AICarsSetup : MonoBehaviour {
	private const int AICarType_FERRARIBLACK = 1;
	private const int AICarType_FERRARIBLUE = 2;
	private const int AICarType_FERRARIGREEN = 3;
	private const int AICarType_FERRARIGREY = 4;
	private const int AICarType_FERRARIPURPLE = 5;
	private const int AICarType_FERRARIRED = 6;
	private const int AICarType_FERRARIYELLOW = 7;
	/// <summary>
	/// Parallel arrays: an AI type equal to the player's type, found at index k of AIOriginalCar,
	/// becomes AITransferCar[k]; for example type 4 becomes 5.
	/// </summary>
	public static readonly int[] AIOriginalCar = {1,2,3,4,5,6,7,8,9,10,11,12,13,14};
	public static readonly int[] AITransferCar = {3,1,1,5,4,5,11,7,8,13,7,14,10,12};
	
	public DynamicObjectGenerator sceneWeaponGenerator;
	/// <summary>
	/// AI cars in spawn order; Update later appends the player's selected car.
	/// </summary>
	private List<GameObject> allCars;
	/// <summary>
	/// Name labels indexed like the AI cars; only allocated while the guide is active.
	/// </summary>
	private GameObject[] carsInfo;
	private bool finishInit = false;
	public SettingsMenu settingMenu;
	public GameObject namesParent;
	private MessageHandler mGuideKillCarFinish;
	
	public List<GameObject> getAllAICars() {
		return allCars;
	}

	private void setup() {
		allCars = new List<GameObject> ();
		int currentLevelNo = GlobalManager.getLevelNo ();
		int unitySceneIndex = GlobalManager.getUnitySceneIndex ();
		int playerCarType = GlobalManager.getPlayerCarSetupProperties().carType;
		int modeIndex = GlobalManager.getModeIndex();
		bool isMode3 = modeIndex == 3;
		Vector2[] points = Scene.getSceneAStar (unitySceneIndex);
		Vector2i[] edges = Scene.getSceneAStarEdge (unitySceneIndex);
		AStar astar = new AStar (points.Length);
		int count;
		int j;
		Vector2i pp;
		int p1;
		int p2;
		// Each edge joins two point indices and is added with both endpoints' coordinates taken
		// from points.
		for (count = edges.Length, j = 0; j != count; j ++) {
			pp = edges[j];
			p1 = pp.x;
			p2 = pp.y;
			astar.addEdge(p1,points[p1].x,points[p1].y,p2,points[p2].x,points[p2].y);
		}
		// Point 0 is the graph's end and the last point its start.
		astar.setEndPointIndx (0);
		astar.setStartPointIndex (points.Length - 1);
		Vector3[] positions = Scene.getCarPositions (unitySceneIndex);
		Quaternion[] rotations = Scene.getCarRotation (unitySceneIndex);
		int[] aicars = LevelDataContainer.getAICars (currentLevelNo);
		int aiCarNumber = GlobalManager.getMaxAICarNumber ();
		bool isSmallScreenDevice = GlobalManager.isSmallScreenDevice ();
		List<Transform> sceneWeapons = sceneWeaponGenerator.getContainer ();
		bool isGuideInGame = GlobalManager.GetGuideInGame ();
		bool isGuideKillCar = modeIndex == 0;
		if(isGuideInGame) {
			carsInfo = new GameObject[aiCarNumber];
			GuideKillFinishRecoverCars handler = new GuideKillFinishRecoverCars();
			handler.aiCarsSetup = this;
			mGuideKillCarFinish = handler;
		}
		int i;
		// Assumes positions, rotations, patrol data and aicars all hold entries for every slot up
		// to getMaxAICarNumber.
		for (i = 0; i != aiCarNumber; i ++) {
			// Each car uses five ints starting at i*5+1: type, attack (scaled by 0.01), max speed,
			// life and weapon type; for example car 2 reads indices 11 to 15.
			int attr = i * 5 + 1;
			int AICarType = aicars[attr];
			if(i == 0) {
				// The first slot's type, as listed before any swap, is recorded for the level
				// task.
				LevelTaskData.CrashSpecificCarType = AICarType;
			}
			if(AICarType == playerCarType) {
				for(int j1 = 0; j1 != AIOriginalCar.Length; j1++) {
					if(AICarType == AIOriginalCar[j1]) {
						AICarType = AITransferCar[j1];
						break;
					}
				}
			}
			int weaponType = aicars[attr + 4];
			Vector3[] patrolPath = Scene.getScenePatrol(unitySceneIndex, i);
			float[] pathAngles = Scene.getScenePatrolAngle(unitySceneIndex,i);
			Vector3 positition = positions[i];
			Quaternion rotation = rotations[i];
			// CarYAdjust is indexed by type minus one, so types start at 1.
			positition.y += CarInfos.CarYAdjust[AICarType - 1];
			GameObject aiCar = (GameObject)Instantiate(PrefabSources.GetCarPrefab(AICarType), positition, rotation);
			// In guide mode 0 the first car is moved to a fixed spot.
			if(isGuideInGame && (i == 0) && (modeIndex == 0)) {
			    Vector3 position2 = aiCar.transform.localPosition;
                position2.x = 28.0f;
				position2.z = 15.0f;
				aiCar.transform.localPosition = position2;
			}
			aiCar.transform.parent = transform;
			// Player-only components are removed so that the added AICarController is the one the
			// drivetrain is given.
			Destroy(aiCar.GetComponent<SoundController>());
			Destroy(aiCar.GetComponent<AxisCarController>());
			Destroy(aiCar.GetComponent<MobileCarController>());
			aiCar.GetComponent<GameCarFight>().carType = GameCarFight.CarType.AI;
			AICarController carController = aiCar.AddComponent<AICarController>();
			carController.setAStar(astar);
			carController.setPatrol(patrolPath, pathAngles);
			
			aiCar.GetComponent<Drivetrain>().SetController(carController);
			aiCar.GetComponent<CarEffect>().setShadowState(!isSmallScreenDevice);
			
			AISceneWeaponsController sceneWeaponsController = aiCar.AddComponent<AISceneWeaponsController>();
			sceneWeaponsController.setup(sceneWeapons);
			
			GameCarFightData gameCarFightData = aiCar.GetComponent<GameCarFightData>();
			gameCarFightData.AICarType = AICarType;
			gameCarFightData.driverNo = i + 1;
			// Stores the spawn pose that setPRToOriginalPR later restores.
			gameCarFightData.setCarOriginalPR(positition, rotation);
			gameCarFightData.setMaxRealAttack(aicars[attr + 1] * 0.01f);
			gameCarFightData.SetAIMaxSpeed(aicars[attr + 2]);
			gameCarFightData.setMaxRealLife(aicars[attr + 3]);
			
			Weapons weapons = aiCar.GetComponent<Weapons>();
			weapons.resetWeapon();
			weapons.arm(Weapons.transfer(weaponType));
			
			aiCar.GetComponent<CarDynamics>().SetSkidMarks(false);
			MonoUtils.SetRendererCubemap(aiCar);
			allCars.Add(aiCar);
			
			CreateDriverInfoDisplay(aiCar, CarInfos.getAICarDriverName(gameCarFightData.driverNo),modeIndex,isGuideInGame,i);
		}
		// The Mode component follows the first patrol path and receives every AI car.
		Mode mode = GetComponent<Mode>();
		mode.setPath(Scene.getScenePatrol(unitySceneIndex, 0));
		foreach(GameObject aiCar in allCars) {
			mode.addCar(aiCar);
		}
		// ShowCarNumber gives the first slot to hide: in mode 0 every car from index 1 on, in mode
		// 1 all cars, in other modes none.
		if(isGuideInGame) {
		    int modeNO = ShowCarNumber();
		    if(modeNO >= 0) {
		        for(int j2 = modeNO; j2 != carsInfo.Length; j2++) {
				    GameObject carInfo = carsInfo[j2];
				    carInfo.gameObject.SetActiveRecursively(false);   
			    }
		        for(int j3 = modeNO; j3 != aiCarNumber; j3++) {
				    allCars[j3].gameObject.SetActiveRecursively(false);
			    }
		    }
		}
	}
	
	private int ShowCarNumber() {
		int mode = GlobalManager.getModeIndex();
		if(mode == 0) {
			return 1;
		} else if(mode == 1) {
			return 0;
		} else {
		    return -1;
		}
	}
	
	/// <summary>
	/// Shows the first car's label after a 2 s delay.
	/// </summary>
	private IEnumerator StartFinishGuideKill() {
		yield return new WaitForSeconds(2.0f);
		carsInfo[0].gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Reverses the hiding done in setup; in mode 0 the first label, which was never hidden, is
	/// also activated again 2 s later.
	/// </summary>
	public void FinishGuideKill() {
		int modeNO = ShowCarNumber();
		if(modeNO >= 0) {
		    if(modeNO >= 1) {
		 	    StartCoroutine(StartFinishGuideKill());
		    }
		    for(int j2 = modeNO; j2 != carsInfo.Length; j2++) {
			    GameObject carInfo = carsInfo[j2];
			    carInfo.gameObject.SetActiveRecursively(true);   
		    }
		    int count = GlobalManager.getMaxAICarNumber();
		    for(int j3 = modeNO; j3 != count; j3++) {
			    allCars[j3].gameObject.SetActiveRecursively(true);
		    }
		}
	}
	
	/// <summary>
	/// Adds a label under namesParent that follows the car; in mode 3 a health bar is placed 100
	/// units below it and linked to the car, its Blood sprite and the label.
	/// </summary>
	private void CreateDriverInfoDisplay(GameObject car, string name, int modeIndex, bool guideKillCar, int index) {
		GameObject driverDisplay = NGUITools.AddChild (namesParent, PrefabSources.GetUIDriverName ());
		UILabel driverName = driverDisplay.GetComponent<UILabel> ();
		driverName.text = name;
		driverName.depth = -1;
		Transform trans = car.transform;
		DriverInfoDisplay driverInfo = driverDisplay.AddComponent<DriverInfoDisplay> ();
		driverInfo.SetFollowingObject (trans);
		if(guideKillCar) {
			// Stored only during the guide, where carsInfo exists.
			carsInfo[index] = driverDisplay;
		}
		if (modeIndex == 3) {
			GameObject blood = NGUITools.AddChild (namesParent, PrefabSources.GetUIDriverBlood ());
			blood.transform.parent = driverDisplay.transform;
			blood.transform.localPosition = new Vector3(0,-100,0);
			DriverBloodDisplay display = blood.AddComponent<DriverBloodDisplay> ();
			display.SetCar (car);
			display.SetDisplay (blood.transform.Find("Blood").GetComponent<UISprite>());
			display.SetDriverName (driverName);
		}
	}
	
	void Start () {
		setup ();
	}
	
	/// <summary>
	/// Releases the guide handler, if one was created, when this object is destroyed.
	/// </summary>
	void OnDestroy() {
	    if(mGuideKillCarFinish != null) {
	    	mGuideKillCarFinish.remove();
	    }
	}
	
	void Update () {
		if (!finishInit) {
			// Runs once, after setup has spawned cars and the settings menu has a selected car.
			if (settingMenu.selectedCar != null && allCars.Count > 0) {
				finishInit = true;
				allCars.Add(settingMenu.selectedCar);
				foreach(GameObject aicar in allCars) {
					GameCarFight gameCarFight = aicar.GetComponent<GameCarFight>();
					gameCarFight.setup(allCars);
				}
			}
		}
	}
}
