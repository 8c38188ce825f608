/*
 * Sends a message to Unity's error log or its plain log, chosen by isError.
 */
using UnityEngine;

public static class Dbug
{
	public static void Log(string message, bool isError)
	{
		if (isError)
		{
			Debug.LogError(message);
		}
		else
		{
			Debug.Log(message);
		}
	}
}
