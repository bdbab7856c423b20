/*
 * Connects the UILabel on this object to a SettlementDriverKillMessageHandler for its lifetime,
 * removing the handler on destroy.
 */
using UnityEngine;

public class SettlementMessage : MonoBehaviour {
	
	private UILabel mLabel ;
	private SettlementDriverKillMessageHandler mSettlementHandler;
	// Use this for initialization
	void Start () {
		mLabel = GetComponent<UILabel>() ;
		
		mSettlementHandler = new SettlementDriverKillMessageHandler(mLabel);
	}
	
	void OnDestroy(){
		mSettlementHandler.remove();
	}
	
}
