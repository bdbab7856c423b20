using UnityEngine;

/// <summary>
/// Copies the reference widget's colour every frame, so this widget follows the reference's tweens.
/// </summary>
public class ReferenceColor : MonoBehaviour {
	
	public UIWidget reference ;
	
	private UIWidget mUIWidget;
	
	// Use this for initialization
	void Start () {
		mUIWidget = GetComponent<UIWidget>();
	}
	
	// Update is called once per frame
	void Update () {
		mUIWidget.color = reference.color ;
	}
}
