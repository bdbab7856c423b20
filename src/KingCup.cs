/// <summary>
/// Runs the single crown of the crown mode. After a countdown (3 seconds, 0 in guide mode) it shows
/// the trigger and destination, hides the preKingCup placeholder and posts a message. A living car
/// entering the trigger takes the crown, which then follows the car 3 units above it. When the
/// trigger nears the destination on the x/z plane, a score message is posted and the generation
/// strategy creates or resets the crown. If the holder dies, CheckDrop drops the crown to the
/// ground, or snaps it to a generation point when CheckResetPosition flagged that car. Start
/// publishes INSTANCE and KingCupExits and OnDestroy clears them, and a strategy must be set before
/// any delivery or reset.
/// </summary>
public class KingCup : UnityEngine.MonoBehaviour {
	//	kingCupState
	public const int State_Pre = 1;
	//	当王冠存在的时候
	public const int State_Trigger = 2;

	//设置静态成员变量，只允许存在一个实例
	public static KingCup INSTANCE;

	//	王冠是否存在
	public static bool KingCupExits;

	//	车是否占有王冠
	private bool kept;

	// 王冠是否应该刷新位置
	private bool shouldResetPositon;

	/// <summary>
	/// Holds the destination. It is created lazily so that setDestinatnion can run before Start.
	/// </summary>
	private KingCupInfo mKingCupInfo;

	//王冠的持有者
	private UnityEngine.GameObject owner;

	//王冠的transform持有者
	private UnityEngine.Transform ownerTransform;

	//物体所在碰撞检测的物体
	public UnityEngine.GameObject trigger;

	//王冠出现前显示的物体
	public UnityEngine.GameObject preKingCup;
	// 最终的目的地
	public UnityEngine.GameObject destinationObject;

	/// <summary>
	/// Seconds the placeholder is shown before the crown appears. Update accumulates mTimer against
	/// it.
	/// </summary>
	private float mTime = 3F;

	private float mTimer;

	private KingCupGenerationStrategy mKingCupGenerationStrategy;

	private KingCupCarDeadHandler mKingCupCarDeadHandler;

	private UnityEngine.Transform mTriggerTransform;

	//车名 持有王冠的车的名字
	private string carName;

	//	设置王冠生成策略
	public void setKingCupGenerationStrategy(KingCupGenerationStrategy kingCupGenerationStrategy) {
		mKingCupGenerationStrategy = kingCupGenerationStrategy;
	}

	//	设置一个王冠方位点，目的地
	public void setDestinatnion(UnityEngine.Vector3 destination) {
		// createKingCupRandomly calls this right after Instantiate, before Unity has run Start, so
		// the info object may not exist yet.
		initKingCupInfo();
		mKingCupInfo.mDestination = destination;
		destinationObject.transform.position = destination;
	}

	//	检查是不是持有王冠的车 是的话位置应该更新下
	public void CheckResetPosition(string deadCarName) {
		// This only sets a flag. The crown is actually moved when Drop later runs for this car.
		if (carName != null) {
			if (carName == deadCarName) {
				shouldResetPositon = true;
			}
		}
	}

	//	立刻重置王冠的位置
	public void ResetPositionImmediately() {
		// Needs mKingCupGenerationStrategy to be set, or this throws.
		mKingCupGenerationStrategy.ResetPositonToClosestValidPoint();
		shouldResetPositon = false;
		// Tells every AI car that the crown is available at its new position.
		SendKingCupGenerationMsg();
	}

	//	获得皇冠的信息
	public KingCupInfo getKingCupInfo() {
		return mKingCupInfo;
	}

	void OnDestroy() {
		if (mKingCupCarDeadHandler != null) {
			mKingCupCarDeadHandler.remove();
		}
		// Clearing the statics stops PoisonedWater from calling into this instance after it is
		// destroyed.
		INSTANCE = null;
		KingCupExits = false;
	}

	private void initKingCupInfo() {
		if (mKingCupInfo == null) {
			mKingCupInfo = new KingCupInfo();
		}
		if (mKingCupCarDeadHandler == null) {
			mKingCupCarDeadHandler = new KingCupCarDeadHandler(this);
		}
	}

	void Start() {
		INSTANCE = this;
		// This is set as soon as Start runs, even while only the placeholder is visible.
		KingCupExits = true;
		mTriggerTransform = trigger.transform;
		initKingCupInfo();

		// 对引导的判断
		if (GlobalManager.GetGuideKingCup()) {
			mTime = 0;
		}
		reset();

		if (mKingCupCarDeadHandler == null) {
			mKingCupCarDeadHandler = new KingCupCarDeadHandler(this);
		}
	}

	public void ResetFromGuide() {
		// Unlike reset, this keeps preKingCup hidden and does not zero mTimer. The crown reappears
		// once the accumulated timer reaches 13.1 seconds.
		mTime = 13.1F;

		// Reparents a trigger that CheckDrop detached and centres it on the crown root again.
		trigger.transform.parent = transform;
		trigger.transform.localPosition = UnityEngine.Vector3.zero;

		preKingCup.SetActiveRecursively(false);
		trigger.SetActiveRecursively(false);
		destinationObject.SetActiveRecursively(false);
		owner = null;
		kept = false;
		carName = null;
		ownerTransform = null;
	}

	// 重置王冠的状态
	private void reset() {
		// Restarts the countdown with the placeholder shown and clears any holder.
		mTimer = 0.0F;
		if (GlobalManager.GetGuideKingCup()) {
			mTime = 0;
		}else {
			mTime = 3;
		}

		trigger.transform.parent = transform;
		trigger.transform.localPosition = UnityEngine.Vector3.zero;
		preKingCup.SetActiveRecursively(true);
		trigger.SetActiveRecursively(false);
		destinationObject.SetActiveRecursively(false);
		owner = null;
		kept = false;
		carName = null;
		ownerTransform = null;
	}

	// 对皇冠的控制，update
	void Update() {
		// The countdown only runs while the trigger is inactive. Activating the trigger ends this
		// branch until the next reset.
		if (!trigger.active){
			float delta = UnityEngine.Time.deltaTime;
			mTimer += delta;
			if (mTimer >= mTime) {
				trigger.SetActiveRecursively(true);
				destinationObject.SetActiveRecursively(true);
				UnityEngine.BoxCollider boxCollider = trigger.GetComponent<UnityEngine.BoxCollider>();
				// Trigger disables the collider on pickup, so it is turned back on here and set to
				// a 3x3x3 box.
				boxCollider.enabled = true;
				boxCollider.size = new UnityEngine.Vector3(3,3,3);
				preKingCup.active = false;
				Message message = new Message();
				message.what = 9;
				message.value1 = 2;
				MessageControllCentercs.getInstance().sendMessage(message);
			}
		}else {
			if (kept) {
				// The trigger follows the holder by position, not by parenting, staying 3 units
				// above the car each frame.
				mTriggerTransform.position = ownerTransform.position + new UnityEngine.Vector3(0, 3, 0);
			}

			UnityEngine.Vector3 triggerPos = mTriggerTransform.position;
			UnityEngine.Vector3 destination = mKingCupInfo.mDestination;
			// Only x and z are passed, so height differences do not affect arrival.
			float distance = DoodleMath.DistanceSquare(triggerPos.x, triggerPos.z, destination.x, destination.z);
			// This branch also runs if no car holds the crown and it lies close enough, and in
			// that case carName is null. Both strategy calls end in reset or ResetFromGuide, which
			// deactivate the trigger, so scoring happens once per arrival.
			if (distance <= 9) {
				Message message = new Message();
				message.what = 5;
				message.str1 = carName;
				message.value1 = 2000;
				if (carName == CarInfos.getPlayerDriverName()) {
					// Counts deliveries by the player's car for level tasks.
					LevelTaskData.CompleteKingCupTimes++;
				}
				MessageControllCentercs.getInstance().sendMessage(message);

				if (GlobalManager.GetGuideKingCup()) {

					Message message2 = new Message();
					message2.what = 22;
					MessageControllCentercs.getInstance().sendMessage(message2);
					mKingCupGenerationStrategy.Reset();
				}else {
					mKingCupGenerationStrategy.createKingCupRandomly();
				}

			}
		}	
	}

	public void Refresh() {
		// Detaches the crown from any parent before resetting it for reuse at a new position.
		transform.parent = null;
		reset();
	}

	public UnityEngine.Transform GetTriggerTransform() {
		return mTriggerTransform;
	}

	public void CheckDrop(string deadCar) {
		// Deaths are ignored while no car holds the crown.
		if (carName == null) { 
			return;
		}
		if (kept) {
			if (deadCar == carName) {
				// Detaches the trigger from the crown root before Drop moves it.
				trigger.transform.parent = null;
				Drop();
				UnityEngine.BoxCollider boxCollider = trigger.GetComponent<UnityEngine.BoxCollider>();
				// Re-enabling the collider lets another car pick the crown up again.
				boxCollider.enabled = true;
				owner = null;
				kept = false;
				carName = null;
			} 
		}

	}

	public void Drop() {
		// A holder flagged by CheckResetPosition (for example, killed in poisoned water) sends the
		// crown to the nearest generation point instead of dropping it in place.
		if (shouldResetPositon) {

			ResetPositionImmediately();
		}else {
			UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
			// Hits only the scene and wall layers.
			int mask = (1 << GlobalManager.getSceneLayer()) | (1 << GlobalManager.getWallLayer()); 

			// Casts down first, then up, and places the crown 0.3 units above the hit point. If
			// both casts miss, it just raises the crown by 1 unit.
			bool success = UnityEngine.Physics.Raycast(trigger.transform.position, UnityEngine.Vector3.down, out hit, float.MaxValue, mask);
			if (success) {
				trigger.transform.position = hit.point;
				trigger.transform.position += new UnityEngine.Vector3(0,0.3F,0);

			}else {
				success = UnityEngine.Physics.Raycast(trigger.transform.position, UnityEngine.Vector3.up, out hit, float.MaxValue, mask);
				if (success) {
					trigger.transform.position = hit.point;
					trigger.transform.position += new UnityEngine.Vector3(0,0.3F,0);
				}else {
					trigger.transform.position += new UnityEngine.Vector3(0,1F,0);
				}
			}

			SendKingCupGenerationMsg();
			
		}

	}
		
	public UnityEngine.GameObject getOwner() {
		return owner;
	}

	public string GetOwnerName() {
		return carName;
	}
		
	private void SendKingCupGenerationMsg() {
		// Broadcasts from sender -1 to all AI entities, passing this crown.
		DoodleTool.AICarMessageDispatcher.getInstance ().dispatchMessage (DoodleTool.AICarMessageDispatcher.MSG_IMMEDIATELY, -1, DoodleTool.AICarMessageDispatcher.ALLENTITY, DoodleTool.MessageType.KingCup_Generation, this);
	}

	//	王冠被车拿到
	public void Taken(UnityEngine.GameObject car) {

		GameCarFightData data = car.GetComponent<GameCarFightData>();
		int driverNo = data.driverNo;
		// With driver number 0 in guide mode, a guide message is posted as well.
		if (driverNo == 0) {
			if (GlobalManager.GetGuideKingCup()) {
				Message message = new Message();
				message.what = 4;
				MessageControllCentercs.getInstance().sendMessage(message);
			}
		}
		// The holder name is set before owner so that score messages and CheckDrop use it.
		carName = CarInfos.getAICarDriverName(driverNo);
		if (carName == CarInfos.getPlayerDriverName()) {
			LevelTaskData.SeizeKingCupTimes++;
			Message message = new Message();
			message.what = 5;
			message.str1 = carName;
			message.value1 = 400;
			MessageControllCentercs.getInstance().sendMessage(message);
		}
		// 原始的王冠的拥有者为null 下面是为了方便引导的时候 就是拿到王冠后 赶快修复其行为树的原始状态
		if (owner != null) {
			DoodleTool.AICarMessageDispatcher.getInstance().dispatchMessage (DoodleTool.AICarMessageDispatcher.MSG_IMMEDIATELY, driverNo, DoodleTool.AICarMessageDispatcher.ALLENTITY, DoodleTool.MessageType.KingCup_Generation, this);
		}
		owner = car;
		ownerTransform = owner.transform;
		// Only the new holder's driver receives the destination info.
		DoodleTool.AICarMessageDispatcher.getInstance ().dispatchMessage (DoodleTool.AICarMessageDispatcher.MSG_IMMEDIATELY, -1, driverNo, DoodleTool.MessageType.KingCup_GotoDestination, mKingCupInfo);
	}

	//	王冠的碰撞触发
	public void Trigger(UnityEngine.Collider collider) {
		// Combined with the disabled collider, this stops a second car from taking a held crown.
		if (kept) {
			return;
		}
		preKingCup.SetActiveRecursively(false);
		if (!base.gameObject.active) {
			return;
		}
		// The collider may belong to a child, so the check runs on the object returned by
		// fetchRigidbodyObjectFromParent.
		UnityEngine.GameObject colliderGameObject = MonoUtils.fetchRigidbodyObjectFromParent (collider.gameObject);

		if (colliderGameObject != null) {
			if (colliderGameObject.tag == "Car") {
				GameCarFightData data = colliderGameObject.GetComponent<GameCarFightData>();
				// Cars with no life left cannot take the crown.
				if (data.life > 0) {
					kept = true;
					UnityEngine.BoxCollider boxCollider = trigger.GetComponent<UnityEngine.BoxCollider>();
					boxCollider.enabled = false;
					Taken (colliderGameObject);
				}
			}
		}
	}
}
