/*
 * Hands the assigned UI elements to two kill-info handlers on start and calls remove on both when
 * destroyed.
 */
using UnityEngine;

public class KillDisplay : MonoBehaviour {

	public UILabel[] otherKill;
	public UISprite blood;
	public UISprite killLogo;
	
	private KillInfoHandler mKillInfoHandler;
	private OtherKillInfoHandler mOtherInfoHandler;
	
	void Start () {
		mKillInfoHandler = new KillInfoHandler (blood, killLogo);
		mOtherInfoHandler = new OtherKillInfoHandler (otherKill);
	}
	
	/// <summary>
	/// Handlers exist only after Start runs.
	/// </summary>
	void OnDestroy () {
		mKillInfoHandler.remove ();
		mOtherInfoHandler.remove ();
	}
}
