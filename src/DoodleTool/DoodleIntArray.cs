namespace DoodleTool
{
// A reusable int list: the backing array and the count filled.
public class DoodleIntArray {
	private int[] mValue;
	private int mLength;

	public DoodleIntArray(int capacity) {
		mValue = new int[capacity];
	}

	public int Length {
		get { return mLength; }
	}

	public int[] getValue() {
		return mValue;
	}

	public void reset() {
		mLength = 0;
	}

	public void add(int value) {
		if (mLength == mValue.Length) {
			System.Array.Resize(ref mValue, mLength * 2 + 1);
		}
		mValue[mLength++] = value;
	}

	public void reverse() {
		System.Array.Reverse(mValue, 0, mLength);
	}
}
}
