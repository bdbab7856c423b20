/*
 * Handles the more-games and rate buttons. On the first visit it overlays a hint, which the first
 * more-games click removes for good.
 */
using UnityEngine;

public class PlatformClickProcessor : UIMsgProcessor 
{
	bool showHint;
	GameObject hintClone;
	
	void Start()
	{
		// The hint needs three things: the persisted first-more-game flag set, a positive server
		// time, and the car-purchase guide state false.
		showHint = PersistenceHelper.GetFirstMoreGame() && AndroidUnityInteract.GetServeTime() > 0 && !GlobalManager.GetGuidePurchaseCarState();
		if(showHint)
		{
			hintClone = GameObject.Instantiate(PrefabSources.GetUIMoreGameHint()) as GameObject;
			hintClone.transform.parent = transform;
			hintClone.transform.localScale = new Vector3(1,1,1);
			UIAnchor anchor = hintClone.GetComponent<UIAnchor>();
			anchor.container = gameObject;
		}
	}
	
	public override void process() 
	{
		if (buttonType == ButtonClickMsg.ButtonType.StartMoreGame)
		{
			AndroidUnityInteract.showMoreGames();
			if(showHint)
			{
				Destroy(hintClone);
			}
			showHint = false;
			
			PersistenceHelper.SetFirstModeGame(false);
			
		}
		else if (buttonType == ButtonClickMsg.ButtonType.Rate)
		{
			AndroidUnityInteract.Rate();
		}
	}
}
