/*
 * True only on the frame Escape, Unity's Android back key, goes down.
 */
using UnityEngine;


public class PlatformMgr    
{
	
	//返回键监听
	//按返回键操作
	public static bool IsKeyBackDown()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
}
