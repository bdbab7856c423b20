public class TestMoreGame : UnityEngine.MonoBehaviour {

	private float mTimer = 0;
	/// <summary>
	/// First popup after 15 s, then every 7 s.
	/// </summary>
	private float mTime = 15F;
	private bool mFirst = true;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		mTimer = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		mTimer += UnityEngine.Time.deltaTime;
		if (mTimer >= mTime) { 
			mTimer = 0;
			AndroidUnityInteract.showMoreGames ();
			mFirst = false;
			if (!mFirst) {
				mTime = 7F;
			}
		}
	}
}
