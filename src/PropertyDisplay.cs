/*
 * Draws a row of UISprite pips for one property level, choosing a sprite per slot from total,
 * owned and equipment-bonus counts. It shows the purchase object while owned pips are fewer than
 * total ones. SetProperty stores the three counts, so OnEnable can redraw the same state through
 * recovery. Pips are only switched on while the parent object is active.
 */
using UnityEngine;

public class PropertyDisplay : MonoBehaviour {

	private const string totalSpriteName = "xiugai_6" ;
	private const string hasSpriteName = "xiugai_5" ;
	
	private const string totalWithEquipment = "xiugai_3" ;
	private const string hasWithEquipment = "xiugai_4" ;
	
	private const string totalWithoutEquipment = "xiugai_8" ;
	private const string hasWithoutEquipment = "xiugai_7" ;
	
	private const string onlyEquipment = "xiugai_9";
	
	public UISprite[] propertyState ;
	
	/// <summary>
	/// Defaults used by recovery if SetProperty has not been called yet.
	/// </summary>
	private int realLen = 7 ;
	private int hasLen = 1 ;
	private int hasEquipLen = 1 ;
	
	private Transform mParentTrs ;
	
	public GameObject purchase ;
	
	/// <summary>
	/// Fetches the parent lazily, because OnEnable can call this before Start has cached it.
	/// </summary>
	private bool isEnable(){
		if(mParentTrs == null){
			mParentTrs = transform.parent ;
		}
		
		return mParentTrs.gameObject.active ;
	}
	
	public void showPurchase(bool show){
		if(isEnable()){
			// Stays hidden when every pip is owned, whatever was asked for.
			purchase.active = show && !IsMaxProperties() ;
		}
	}
	
	public void SetProperty(int all , int has , int equiphot){

		realLen = all ;
		hasLen = has ;
		hasEquipLen = equiphot ;
		
		bool enb = isEnable() ;
		
		if(equiphot > 0){
			// Example: all=5, has=2, equiphot=6 gives 6 pips. Indices 0–1 get hasWithEquipment,
			// 2–4 get totalWithEquipment and 5 gets onlyEquipment, since it lies past the total.
			int coreLen = Mathf.Max(realLen , hasEquipLen) ;
			
			for(int i = 0 ; i != coreLen ; i++){
				UISprite sprite = propertyState[i] ;
				
				if(enb){
					sprite.gameObject.active = true ;
				}
			}
				
			int propertyStateLen = propertyState.Length ;
			
			// Pips past the drawn count are turned off even when the parent is inactive.
			if(coreLen < propertyStateLen){
				for(int i = coreLen ; i < propertyStateLen ; i++){
					propertyState[i].gameObject.active = false ;
				}
			}
			
			for(int i = 0 ; i != coreLen ; i++){
				UISprite sprite = propertyState[i] ;
				
				if(i < has){
					if(i < equiphot){
						sprite.spriteName = hasWithEquipment  ;
					}else{
						sprite.spriteName = hasWithoutEquipment ;
					}
				}else if(i < equiphot && i < realLen){
					sprite.spriteName = totalWithEquipment ;
				}else if(i < realLen){
					sprite.spriteName = totalWithoutEquipment ;
				}else{
					sprite.spriteName = onlyEquipment ;
				}
				
			}
			
		
				// The purchase object is shown while has is below all, and only when the parent is
				// active and the object is assigned.
				if(has < realLen){
					if(enb && purchase != null){
						purchase.active = true ;
					}
				}else{
					if(enb && purchase != null){
						purchase.active = false ;
					}
				}
			

			return  ;
		}else{
			
			// Without equipment, exactly all pips are drawn. Example: all=4, has=1 gives one
			// hasSpriteName pip and three totalSpriteName pips.
			for(int i = 0 ; i != realLen ; i++){
				UISprite sprite = propertyState[i] ;
				
				if(enb){
					sprite.gameObject.active = true ;
				}
			}
				
			int propertyStateLen = propertyState.Length ;
			
			if(realLen < propertyStateLen){
				for(int i = realLen ; i < propertyStateLen ; i++){
					propertyState[i].gameObject.active = false ;
				}
			}
			
			for(int i = 0 ; i != realLen ; i++){
				UISprite sprite = propertyState[i] ;
				
				if(i < has){
					sprite.spriteName = hasSpriteName ;
				}else{
					sprite.spriteName = totalSpriteName ;
				}
				
			}
			
		
				if(has < realLen){
					if(enb && purchase != null){
						purchase.active = true ;
					}
				}else{
					if(enb && purchase != null){
						purchase.active = false ;
					}
				}
			
		}
		
		

	}
	
	public void recovery(){
		SetProperty(realLen , hasLen , hasEquipLen) ;
	}
	
	
	/// <summary>
	/// Exact equality of owned and total counts marks the property as full.
	/// </summary>
	private bool IsMaxProperties(){
		if(hasLen == realLen){
			return true ;
		}
		
		return false ;
	}
	
	void OnEnable(){
		recovery() ;
	}
	
	// Use this for initialization
	void Start () {
		mParentTrs = transform.parent ;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
