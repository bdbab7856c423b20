// 王冠的生成策略
public class KingCupGenerationStrategy {

	/// <summary>
	/// Seconds before the first crown appears in normal mode. Guide mode uses 0 instead.
	/// </summary>
	public const float NormalBeginTime = 10;

	private UnityEngine.Vector3[] mGenerationPositon;

	private KingCup kingCup;

	private float mTimer;

	private bool begin;

	private static readonly UnityEngine.Vector3 GuideGenerationPosition = new UnityEngine.Vector3(-34, 4.5F, 80.3F);
	private static readonly UnityEngine.Vector3 GuideDestinationPosition = new UnityEngine.Vector3(-29, 4.2F, 74.4F);

	public KingCupGenerationStrategy() {
		mGuideKingCup = GlobalManager.GetGuideKingCup();
		// The entries form pairs: each even index is a spawn point, and the odd index after it is
		// that spawn's destination.
		mGenerationPositon = Scene.getKingCupPosition(GlobalManager.getUnitySceneIndex());
		if (mGuideKingCup) {
			mBeginTime = 0;
		}
	}

	/// <summary>
	/// Field initializers run before the constructor body, so in guide mode the constructor's 0
	/// replaces this 10.
	/// </summary>
	private float mBeginTime = NormalBeginTime;

	private bool mGuideKingCup;


	private int randomIndex() {

		// 一半个position 生成的点是随机的包括一个点一个destination
		int length = mGenerationPositon.Length/2;

		// Multiplying by 2 keeps the result even, so index + 1 is the paired destination. For
		// example, 6 entries give 3 pairs.
		return DoodleMath.random(0, length) * 2;
	}

	//	重置位置到最近的有效位置
	public void ResetPositonToClosestValidPoint() {
		UnityEngine.Transform triggerTransform = kingCup.trigger.transform;
		int length = mGenerationPositon.Length;
		float distance = float.MaxValue;
		int index = 0;
		UnityEngine.Vector3 position = triggerTransform.position;
		// Every entry is scanned, destinations included, so the crown may be reset onto a
		// destination point.
		for (int i = 0; i != length; i++) {
			float distanceSquare = (mGenerationPositon[i] - position).sqrMagnitude;
			if (distanceSquare < distance) {
				distance = distanceSquare;
				index = i;
			}
		}

		triggerTransform.position = mGenerationPositon[index];
	}

	// 王冠对象产生
	private void createKingCup(UnityEngine.Vector3 position) {
		// The first call instantiates the crown. Later calls reuse it through Refresh and move it.
		if (kingCup == null) {
			UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(PrefabSources.GetKingCupContainer(), 
				position, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject;
			kingCup = gameObject.GetComponent<KingCup>();
		}else {
			kingCup.Refresh();
			kingCup.transform.position = position;
		}
	}

	public void Reset() {
		begin = false;
		mBeginTime = NormalBeginTime;
		// Needs a crown to exist already, which means createKingCupRandomly has run.
		kingCup.ResetFromGuide();
	}

	//	产生新的王冠
	public void createKingCupRandomly() {
		int index = randomIndex ();
		// Guide mode uses the fixed pair only for the first crown. mGuideKingCup is cleared below,
		// so later crowns use random pairs.
		createKingCup (mGuideKingCup ? GuideGenerationPosition : mGenerationPositon [index ]);
		kingCup.setKingCupGenerationStrategy (this);
		kingCup.setDestinatnion (mGuideKingCup ? GuideDestinationPosition :mGenerationPositon[index + 1]);
		if (!mGuideKingCup) {
			// AI and UI notifications are sent only outside the guide.
			DoodleTool.AICarMessageDispatcher.getInstance ().dispatchMessage (DoodleTool.AICarMessageDispatcher.MSG_IMMEDIATELY, -1, DoodleTool.AICarMessageDispatcher.ALLENTITY, DoodleTool.MessageType.KingCup_Generation, kingCup);
			Message message = new Message();
			message.what = 8;
			message.obj1 = kingCup;
			MessageControllCentercs.getInstance().sendMessage(message);
		}
		mGuideKingCup=false;
	}

	public void update(float deltaTime) {
		if (!begin) {
			mTimer += deltaTime;
			// Counts time until the first crown is created, then stops.
			if (mTimer >= mBeginTime) {
				begin = true;
				mTimer = 0;
				createKingCupRandomly();
			}
		}
	}

	           
}
