// 场景木比特定的对象设计一个类
[UnityEngine.ExecuteInEditMode]
public class SceneObjectDesigner : UnityEngine.MonoBehaviour {

	//武器的orders
	public TreasureGizmos[] weaponGizmozs;

	//皇冠的ordes
	public TreasureGizmos[] kingCupGizmos;

	public bool printKingCup;
	public bool pringWeapons;
	// Use this for initialization
	void Start () {
		// Start calls this once. Update calls it every frame, and ExecuteInEditMode makes that
		// happen in the editor as well, so an enabled flag logs every frame.
		OnEnbale();	
	}
	
	void OnEnbale() {
		if (printKingCup) {
			UnityEngine.Debug.Log("printKingCup start --------------");
			printKingCupChilren();
		}
		if (pringWeapons) {
			UnityEngine.Debug.Log("pringWeapons start --------------");
			printWeaponChilren();
		}
	}

	private void printWeaponChilren() {
		printChilren(weaponGizmozs);
	}

	private void printChilren(TreasureGizmos[] children) {

		TreasureGizmos[] gizmozList = children;
		string content = string.Empty;
		int size = gizmozList.Length;
		// Appends positions in index order from 1 to the array length, taking the first gizmo with
		// each index. Indexes that are missing or outside that range add nothing. The result is a
		// comma-separated list of Vector3 constructor texts.
		for (int i = 1; i <= size; i++) {
			foreach(TreasureGizmos gizmoz in gizmozList) {
				if (gizmoz.index == i) {
					UnityEngine.Vector3 position = gizmoz.transform.position;
					content += "new Vector3(" + position.x + "f," + position.y + "f," + position.z + "f),";
					break;
				}
			}
		}
		UnityEngine.Debug.Log(content);
	}

	private void printKingCupChilren() {
		printChilren(kingCupGizmos);
	}
	
	// Update is called once per frame
	void Update () {
		OnEnbale();
	}


}
