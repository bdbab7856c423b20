// 场景切换 这时候地图已经切换过了
public class SceneSwitcher : UnityEngine.MonoBehaviour {

	private const string CombatModeTips = "Combat Mode:Get points by destroying cars.";
	public const string RaceModeTips = "Race Mode:Quick finish the game to obtain the best result.";
	private const string KingdomModeTips = "Kingdom Mode:Get the target king's crown \nand put it in specified location      .";
	public const string DeathModeTips =  "Duel Mode:Destroy enemies and ensure your own safety.";

	public UILabel desc;

	//下个场景的index 如果<0那么回到游戏设置界面
	public static int nextUnityScene = -1;
	// 切换下个场景
	public static void SwitchToGame() {
		// The next game scene is the current one plus one. The value is kept in a static field, so
		// it is still there after the loading scene has loaded.
		nextUnityScene = GlobalManager.getUnitySceneIndex ();
		nextUnityScene ++;
		// Both switches load the loading scene first. That scene's SceneSwitcher then reads
		// nextUnityScene.
		UnityEngine.Application.LoadLevel (Scene.LoadingSceneIndex);
	}

	public static void SwitchToGarage() {
		nextUnityScene = Scene.GarageSceneIndex;
		UnityEngine.Application.LoadLevel (Scene.LoadingSceneIndex);
	}
	private void Awake() {
		// Going to the garage hides the mode description and both hint objects.
		if (nextUnityScene == Scene.GarageSceneIndex) {
			desc.gameObject.SetActiveRecursively(false);
			s1.SetActiveRecursively(false);
			s2.SetActiveRecursively(false);
		} else {
			int modeIndex = GlobalManager.getModeIndex();
			bool keepHints = true;
			string descStr = null;
			switch (modeIndex) {
			// Only mode 1 keeps s1 and s2 visible. An unlisted mode sets desc.text to null and
			// leaves the hints shown.
			case 1:
				descStr = KingdomModeTips;
				break;
			case 0:
				descStr = CombatModeTips;
				keepHints = false;
				break;
			case 2:
				descStr = RaceModeTips;	
				keepHints = false;
				break;
			case 3:
				descStr = DeathModeTips;
				keepHints = false;
				break;
			}
			desc.text = descStr;
			if (!keepHints) {
				s1.SetActiveRecursively(false);
				s2.SetActiveRecursively(false);
			}
		}
	}

	public UnityEngine.GameObject s1;
	public UnityEngine.GameObject s2;
	// Use this for initialization
	System.Collections.IEnumerator Start () {
		yield return new UnityEngine.WaitForEndOfFrame();
		// Loading a game scene on a device that is not small-screen waits an extra 3 seconds. The
		// garage loads right after the frame ends.
		if (!GlobalManager.isSmallScreenDevice() && nextUnityScene != Scene.GarageSceneIndex) {
			// 为了界面美化
			yield return new UnityEngine.WaitForSeconds(3);
		}
		// Yielding on the async operation resumes this coroutine once the scene has loaded.
		yield return UnityEngine.Application.LoadLevelAsync(nextUnityScene);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
