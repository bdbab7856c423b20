using UnityEngine;
using System.Collections.Generic;
using DoodleTool;

// The match on the arena: counters, the start countdown, delayed AI telegrams and, in mode 2, laps.
public class Mode : MonoBehaviour {
	public const int StartCountDown = 3;
	private List<Transform> mCars = new List<Transform>();
	private List<GameCarFightData> mData = new List<GameCarFightData>();
	private List<int> mNextPoint = new List<int>();
	private List<int> mPassed = new List<int>();
	private Vector3[] mPath;
	private int mMode;
	private float mGameTime;

	void Awake() {
		mMode = GlobalManager.getModeIndex();
		GameData.reset();
		LevelTaskData.Reset();
		GameTime.StartGameBeginCountDown(StartCountDown);
	}

	void Start() {
		GetComponent<ObjectThrowScene>().SetCars(mCars);
	}

	public void setPath(Vector3[] path) {
		mPath = path;
	}

	public void addCar(GameObject car) {
		mCars.Add(car.transform);
		mData.Add(car.GetComponent<GameCarFightData>());
		mNextPoint.Add(-1);
		mPassed.Add(0);
	}

	void Update() {
		float delta = Time.deltaTime;
		GameTime.Update(delta);
		AICarMessageDispatcher.getInstance().dispatchDelayedMessages();
		if (!GameTime.IsGameBeginCountDownFinished()) {
			return;
		}
		mGameTime += delta;
		LevelTaskData.GameTime = (int)mGameTime;
		if (mMode == 2 && mPath != null) {
			countLaps();
		}
	}

	// A car passes the path's points in order by coming nearer to the next one than to any other;
	// passing them all brings it back where it began, one lap.
	private void countLaps() {
		int length = mPath.Length;
		for (int i = 0; i != mCars.Count; i++) {
			if (mData[i].life <= 0) {
				continue;
			}
			int nearest = StatePatrol.nearestPoint(mPath, mCars[i].position);
			if (mNextPoint[i] < 0) {
				mNextPoint[i] = (nearest + 1) % length;
			} else if (nearest == mNextPoint[i]) {
				mNextPoint[i] = (nearest + 1) % length;
				if (++mPassed[i] == length) {
					mPassed[i] = 0;
					Message message = new Message();
					message.what = 5;
					message.str1 = CarInfos.getAICarDriverName(mData[i].driverNo);
					message.value1 = 1;
					MessageControllCentercs.getInstance().sendMessage(message);
				}
			}
		}
	}
}
