/*
 * Two-state toggle that shows either the selected or the unselected object. init sets the state
 * without notifying. changeState flips the state, swaps the objects and calls the callback. It
 * then stops the alpha tweens in the newly shown object and pins their widgets to opaque white.
 * setCallBack must be called before changeState, because mCallback is invoked without a null
 * check.
 */
using UnityEngine;

public class Radio : MonoBehaviour {

	public delegate void Callback(bool state) ;
	public GameObject selected ;
	public GameObject unselected ;
	
	private TweenAlpha[] mSelectedtweenAlpha ;
	private TweenAlpha[] mUnSelectedtweenAlpha ;
	
	private Callback mCallback ;
	
	private bool oldState ;
	
	public void changeState(){
		
		oldState = !oldState ;

		selected.SetActiveRecursively(oldState) ;
		unselected.SetActiveRecursively(!oldState) ;
		
		// The callback receives the new state before the tweens are reset.
		mCallback(oldState) ;
		
		TweenAlpha[] tas = null ;
		
		if(oldState){
			// The tween arrays are gathered on first use for each side and reused after that.
			if(mSelectedtweenAlpha == null){
				mSelectedtweenAlpha = selected.GetComponentsInChildren<TweenAlpha>() ;
			}
			tas = mSelectedtweenAlpha ;
		}else{
			if(mUnSelectedtweenAlpha == null){
				mUnSelectedtweenAlpha = unselected.GetComponentsInChildren<TweenAlpha>() ;
			}
			tas = mUnSelectedtweenAlpha ;
		}
		
		foreach(TweenAlpha ta in tas){
			ta.enabled = false ;
			// Stopping each tween with from and to at 1, and setting the widget to white, leaves
			// it fully opaque.
			ta.from = 1 ;
			ta.to = 1 ;

			UIWidget widget = ta.GetComponent<UIWidget>() ;
			widget.color = Color.white ;
		}
	}
	
	public void init(bool state){
		oldState = state ;
		selected.SetActiveRecursively(state) ;
		unselected.SetActiveRecursively(!state) ;
	}
	
	public void setCallBack(Callback callback){
		mCallback = callback;
	}
	
}
