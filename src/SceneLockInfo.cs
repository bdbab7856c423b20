using UnityEngine;

public class SceneLockInfo : MonoBehaviour {

	
	public UILabel info ;
	
	private int mUnlockPlayerLevel ;
	
	/// <summary>
	/// Must be called before Start, since the label is written only once there.
	/// </summary>
	public void setUnlockPlayerLevel(int playerLevel){
		mUnlockPlayerLevel = playerLevel ;
	}

	// Use this for initialization
	void Start () {
		info.text = "Level " + mUnlockPlayerLevel + " Unlock" ;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
