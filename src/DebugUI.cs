/*
 * Passes each message straight to Unity's Debug.Log.
 */
using UnityEngine;

public class DebugUI
{
	public static void Log(string msg)
	{
		Debug.Log(msg);
	}
}
