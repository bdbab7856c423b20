/*
 * RankItem orders entries by score ascending, breaking ties by name. RankSetup's Start builds the
 * list of driver names, AI cars first and then the player, and hands it to GameData. In mode 3 it
 * destroys every child object and creates the death-mode score handler. Any other mode sets the
 * car-count label and creates the total score handler with the rank labels. OnDestroy removes
 * whichever handler was created.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankItem : System.IComparable{
	public int score ;
	public string name ;
	
	public int CompareTo(object other){
		RankItem itemTemp = (RankItem) other ;

		int otherScore = itemTemp.score ;
		string otherName = itemTemp.name ;
	
		if(otherScore == score){
			return name.CompareTo(otherName);
		}
		
		// Equal scores were handled above, so this only sorts lower scores first: 3 against 5
		// gives -1.
		return score <= otherScore ? -1 : 1; 
	}
	
	public override string ToString(){
		return string.Format("[RankItem]name: " +  name 
		+ "   kill: " + score);
	}
	
}

public class RankSetup : MonoBehaviour {

	private List<string> tmp ;
	
	public UILabel[] playerScore ;
	public UILabel playerRank ;
	public UILabel playerRankWord ;
	public UILabel totalCarNumber;
	public UISprite rankBG;

	public UILabel scoreTitle;
	
	public UILabel playerKill ;

	public void SetAllShowState(bool state){
		// Ignored in mode 3, whose child labels Start has destroyed.
		if(GlobalManager.getModeIndex() != 3){
			playerRank.gameObject.active = state ;
			playerRankWord.gameObject.active = state ;
			totalCarNumber.gameObject.active = state ;
			rankBG.gameObject.active = state ;
		}
	}
	
	private ScoreMessageTotalHandler mScoreMessageTotalHandler ;
	private ScoreMessageTotalDeathModeHandler mScoreMessageTotalDeathModeHandler ;
	
	// Use this for initialization
	void Start () {
		
		int mode = GlobalManager.getModeIndex() ;
		
		if(mode == 3){
			// GetComponentsInChildren also returns this object's own transform, which the loop
			// skips so the root survives.
			Transform[] trss = this.GetComponentsInChildren<Transform>() ;
			Transform trs = transform ;

			foreach(Transform trsChild in trss){
				if(trsChild != trs){
					Object.Destroy(trsChild.gameObject) ;
				}
				
			}
			
			tmp = new List<string>() ;
			
			int aiCarNumber = GlobalManager.getMaxAICarNumber() ;
			// AI driver types run from 1 to aiCarNumber, and the player is added last.
			for(int i = 0 ; i != aiCarNumber ; i++){
				int type = i + 1 ;
				tmp.Add(CarInfos.getAICarDriverName(type)) ;
			}
			tmp.Add(CarInfos.getPlayerDriverName()) ;
			
			GameData.setAllCar(tmp) ;
			
			mScoreMessageTotalDeathModeHandler = new ScoreMessageTotalDeathModeHandler() ;
			
			return ;
		}
		
		if(mode == 2){
			// Mode 2 relabels the score column.
			scoreTitle.text = "Lap" ;
		}
		
		tmp = new List<string>() ;
		
		int aiCarNumber0 = GlobalManager.getMaxAICarNumber() ;
		for(int i = 0 ; i != aiCarNumber0 ; i++){
			int type = i + 1 ;
			tmp.Add(CarInfos.getAICarDriverName(type)) ;
		}
		tmp.Add(CarInfos.getPlayerDriverName()) ;
		
		GameData.setAllCar(tmp) ;
		
		int len = tmp.Count ;
		
		// Example: 5 AI cars plus the player shows "/6".
		totalCarNumber.text = "/" + len ;
		
		mScoreMessageTotalHandler = new ScoreMessageTotalHandler(playerScore , playerRank , playerRankWord , playerKill) ;
	}
	
	void OnDestroy(){
		if(mScoreMessageTotalHandler != null){
			mScoreMessageTotalHandler.remove() ;
		}
		
		if(mScoreMessageTotalDeathModeHandler != null){
			mScoreMessageTotalDeathModeHandler.remove() ;
		}
	}

}
