// 场景武器的类 不是npc 碰撞那里沾武器的话 场景武器要定位下来
public class SceneWeapon : UnityEngine.MonoBehaviour {

	public Weapons.WeaponType weaponType;

	private UnityEngine.GameObject mPrefab;


	// 如果是小屏设备就不要加特效
	void Awake() {
		// The diamond effect is added as a centred child only on devices that are not
		// small-screen.
		if (!GlobalManager.isSmallScreenDevice()) {
			UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(PrefabSources.GetEffectDiamond())as UnityEngine.GameObject;
			gameObject.transform.parent = transform;
			gameObject.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
		}
	}
	//	设置预制件
	public void setPrefab(UnityEngine.GameObject prefab) {
		mPrefab = prefab;
	}

	public void reset() {
		if (base.gameObject.active) { 
			// Returns only an active weapon to the pool, keyed by the prefab passed to setPrefab.
			Pools.free(mPrefab, base.gameObject);
		}
	}

	void OnTriggerEnter(UnityEngine.Collider collider) {
		if (!base.gameObject.active) {
			return;
		}
		// Expects the entering collider's parent to carry Weapons and GameCarFightData.
		UnityEngine.Transform other = collider.transform.parent;
		if (other != null) {
			Weapons weapons = other.GetComponent<Weapons>();
			if (weapons != null) {
				GameCarFightData gameCarFightData = weapons.GetComponent<GameCarFightData>();
				if (gameCarFightData.life > 0) {
					weapons.arm(weaponType, true);
					int index = gameCarFightData.driverNo;
					// Driver numbers 0 and below also post a message with the converted weapon
					// type.
					if (index <= 0) {
						Message message = new Message();
						message.what = 6;
						message.value1 = Weapons.transfer(weaponType);	
						MessageControllCentercs.getInstance().sendMessage(message); 
					}
					// Picking up the weapon consumes it, returning it to its pool.
					reset();
				}
			}
		}
	}
}
