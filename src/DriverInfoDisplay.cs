using UnityEngine;

// The driver's name label rides above its car.
public class DriverInfoDisplay : MonoBehaviour {
	private Transform mFollowing;

	public void SetFollowingObject(Transform following) {
		mFollowing = following;
	}

	void LateUpdate() {
		if (mFollowing) {
			transform.position = mFollowing.position + new Vector3(0, 2, 0);
		}
	}
}
