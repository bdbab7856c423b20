// 武器的生成策略 因为不同的模式 武器的生成占比不同 竞速随机生成 其他挨个生成
/*思想 至始至终运行此update 利用timer = deltaTime 当大于vlaue时 执行一遍操作  武器gameobject -> 刷新time0 ->
 * 所有已存在
 * 再次随机预制体 -> 产生新对象 更新武器状态 随机武器需要更新刷新设置boom等的时间
 * */
public class WeaponGenerationStrategy {

	/// <summary>
	/// Reused buffer that holds the candidate group numbers in randomPositionIndex.
	/// </summary>
	private System.Collections.Generic.List<int> mTmp;

	/**
	 * timer for the generation 
	 */
	protected float mTimer = 0.0F;

	/**
	 * weapons position by nodes
	 */
	protected UnityEngine.Vector3[] mGenerationPositon;

	//武器对象
	private UnityEngine.GameObject[] mWeapons;
	/// <summary>
	/// mHasWeapon[i] marks that slot i holds the pooled object stored in mWeapons[i]. Both arrays
	/// have one entry per generation position.
	/// </summary>
	private bool[] mHasWeapon;

	//武器数组
	private System.Collections.Generic.List<UnityEngine.Transform> allVisibleWeapons;

	//武器类型
	private Weapons.WeaponType[] allRandomWeaponTypes;

	//武器对象持有者
	private UnityEngine.GameObject weaponsContainer;

	//武器生成时间
	protected float WeaponGenerationTime = 2.0F;


	public WeaponGenerationStrategy(UnityEngine.GameObject parent, float WeaponGenerationTime) {
		weaponsContainer = parent;
		this.WeaponGenerationTime = WeaponGenerationTime;
		// Calls the virtual createWeaponTypes, so a subclass override runs before the subclass
		// constructor body.
		initRandomWeaponTypes();
		mTmp = new System.Collections.Generic.List<int>();
		if (allVisibleWeapons == null) {
			allVisibleWeapons = new System.Collections.Generic.List<UnityEngine.Transform>();
		}

		mGenerationPositon = Scene.getWeaponPosition(GlobalManager.getUnitySceneIndex());
		mWeapons = new UnityEngine.GameObject[mGenerationPositon.Length];
		mHasWeapon = new bool[mWeapons.Length];
	}

	//	获取所有显示的武器对象一些array
	public System.Collections.Generic.List<UnityEngine.Transform> getContainer() {
		if (allVisibleWeapons == null) {
			allVisibleWeapons = new System.Collections.Generic.List<UnityEngine.Transform>();
		}
		return allVisibleWeapons;
	}

	// 获取场景武器预制件
	private UnityEngine.GameObject getSceneWeaponPrefab(Weapons.WeaponType weaponType) {

		initRandomWeaponTypes();

		UnityEngine.GameObject prefab= null;

		// A type that is not listed here returns a null prefab.
		switch (weaponType) {
		case Weapons.WeaponType.NO2:
			prefab = PrefabSources.GetSceneWeaponNo2();
			break;
		case Weapons.WeaponType.Rocket:
			prefab = PrefabSources.GetSceneWeaponRocket();
			break;
		case Weapons.WeaponType.Invincible:
			prefab = PrefabSources.GetSceneWeaponInvincible();
			break;
		case Weapons.WeaponType.Bomb:
			prefab = PrefabSources.GetSceneWeaponBomb();
			break;
		case Weapons.WeaponType.TrackRocket:
			prefab = PrefabSources.GetSceneWeaponTrackRocket();
			break;
		case Weapons.WeaponType.ExplosionSelf:
			prefab = PrefabSources.GetSceneWeaponExplosionSelf();
			break;
		}
		return prefab;
	}

	public virtual Weapons.WeaponType[] createWeaponTypes() {
		return new Weapons.WeaponType[]{Weapons.WeaponType.NO2,
			Weapons.WeaponType.Rocket,
			Weapons.WeaponType.Invincible,
			Weapons.WeaponType.Bomb,
			Weapons.WeaponType.TrackRocket,
			Weapons.WeaponType.ExplosionSelf
		};
	}
	//	初始化随机武器可选择类型 game models's
	private void initRandomWeaponTypes() {
		if (allRandomWeaponTypes == null) {
			allRandomWeaponTypes = createWeaponTypes();
		}
	}

	public int getMaxWeapons() {
		return mWeapons.Length;
	}

	//	随机产生位置 seg是每组的武器数
	public int randomPositionIndex(int seg) {
		// A group is a candidate when its first slot, i*seg, is empty or holds an inactive weapon.
		// For example, 9 slots with seg 3 check slots 0, 3 and 6. Leftover slots beyond a whole
		// group are never checked.
		int all = mWeapons.Length/ seg;
		mTmp.Clear();
		for (int i = 0; i != all; i++) {
			if (!mHasWeapon[i * seg] || !mWeapons[i * seg].active) {
				mTmp.Add(i);
			}			
		}

		int size = mTmp.Count;
		if (size == 0) {	
			// Returns -1 when every group is occupied, which callers treat as nothing to do.
			return -1;
		}
		if (size == 1) {
			return mTmp[0];
		}

		// The integer Range excludes its upper bound, so this picks one of the candidates.
		int index = UnityEngine.Random.Range(0, size);
		return mTmp[index];
	}

	// CAREFUL: used for arms which had been shown
	// 只更新可见 生成武器  因为武器的状态改变了 所有可见武器遍历 重新添加已经显示的武器对象
	public bool updateAllVisibleWeapons(int index) {
		bool contains = false;
		// The list is rebuilt from scratch each call. Inactive weapons, such as ones already
		// picked up, are released from their slots so that generateWeapon can fill them again.
		allVisibleWeapons.Clear();
		
		for (int i = 0, length = mWeapons.Length; i != length; i++) {
			UnityEngine.GameObject gameObject = mWeapons[i];
			if (mHasWeapon[i]) {// 原先有武器对象
				if (gameObject.active) {//要张贴在场景中的武器对象数组 现在含有的
					allVisibleWeapons.Add(gameObject.transform);
				}else {// 原先有武器对象 但是武器已显示过不需要了，新武器生成位置与原先相同
					if (index == i) {
						contains = true;
					}								
					mWeapons[i] = null;
					mHasWeapon[i] = false;
				}
			}
		}
		// True only when the given slot was one of those released during this call.
		return contains;
	}

	//	设置武器的类型 设置串 当前玩家等级 , 数组maxWeapon -> 武器类型枚举
	private Weapons.WeaponType randomWeaponType() {
		int[] properties = LevelDataContainer.getLevelProps(GlobalManager.getLevelNo());
		// Level props are 1-based positions in the type list. With the default list, a value of 1
		// gives NO2.
		int index = properties[UnityEngine.Random.Range(0, properties.Length)];
		return allRandomWeaponTypes[index - 1];
	}

	//	开始转换某index的武器对象
	public void generateWeapon(int index) {
		Weapons.WeaponType weaponType = randomWeaponType();
		UnityEngine.GameObject weapon = mWeapons[index];
		UnityEngine.GameObject prefab = getSceneWeaponPrefab(weaponType);
		// Occupied slots are left alone, although a random type has already been drawn.
		if (!mHasWeapon[index]) {
			weapon = Pools.obtain(prefab);
			weapon.transform.position = mGenerationPositon[index];
			weapon.transform.parent = weaponsContainer.transform;
			SceneWeapon sceneWeapon = weapon.GetComponent<SceneWeapon>();
			// Storing the prefab lets SceneWeapon.reset return the object to the matching pool.
			sceneWeapon.setPrefab(prefab);
			mWeapons[index] = weapon;
			mHasWeapon[index] = true;
		}
	}

	/**
	 * 为场景中指定差事间随机生成武器
	 */
	public virtual void update(float deltaTime) {
		mTimer += deltaTime;
		
		if (mTimer >= WeaponGenerationTime) {
			mTimer = 0;
			// With seg 1, each slot is its own group.
			int index = randomPositionIndex(1);
			if (index < 0) {
				return;
			}
			bool contains = updateAllVisibleWeapons(index);
			//如果显示过那么什么都不动，否则生成武器
			if (!contains) {
				generateWeapon(index);
			}
		}
	}

}
