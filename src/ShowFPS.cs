/*
 * Counts frames and, once per updateInterval seconds of real time, shows their average rate
 * rounded down in the label, or logs it when no label is set.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour {
	public UILabel m_FPS;
	
	private double lastInterval;
	private int frames = 0;
	private float fps;
	public float updateInterval = 1f;
	
	void Start () {
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void Update () {
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval) {
			// For example, 61 frames over 1.02 s gives 59.8, stored as 59.
			fps = (int)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
			if(m_FPS) {
				m_FPS.text = "FPS:"+fps;
			} else {
				Debug.Log(fps.ToString());
			}
		}
	}
}
