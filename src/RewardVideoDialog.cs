/*
 * Sets the reward icon and amount label for reward type 1 or 2; any other type leaves the previous
 * contents.
 */
using UnityEngine;

public class RewardVideoDialog : MonoBehaviour {
	
	public UISprite rewardType;
	public UILabel rewardNumber;
	
	public void SetReward( int type ){
		if( type == 1 ){
			rewardType.spriteName = "baoshi_0";
			rewardNumber.text = "  x " + 2.ToString(); 
		}else if( type == 2 ){
			rewardType.spriteName = "jinbi_0" ;
			rewardNumber.text = "   x " + 200.ToString(); 
		}		
	}
}
