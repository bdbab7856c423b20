/// <summary>
/// The broadcast payload: a code in what, plus an int, a string and an object whose meaning depends
/// on that code.
/// </summary>
public class Message {
	public int what;
	public int value1;
	public string str1;
	public object obj1;
}
