// Stand-in for the NGUI user-interface library: widgets keep what they are given; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int depth;
	// Layout is the renderer's work: nothing is laid out.
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top) {
	}
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName;
	public float fillAmount = 1;
}

public class UITweener : MonoBehaviour { }

public class TweenAlpha : UITweener {
	public float from = 1, to = 1;
}

public class UIAnchor : MonoBehaviour {
	public GameObject container;
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}
}
