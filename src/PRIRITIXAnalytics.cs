/*
 * Forwards custom events and user ids to Unity Analytics, prefixing event names with "Testing-"
 * and logging them when running in the editor or a test client or server build.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class PRIRITIXAnalytics : MonoBehaviour
{
	public static void CustomEvent(string eventName, Dictionary<string, object> eventData)
	{
		if (Application.isEditor || Sys.buildType == Sys.BuildType.testClient || Sys.buildType == Sys.BuildType.testServer)
		{
			UnityEngine.Analytics.Analytics.CustomEvent("Testing-" + eventName, eventData);
			Dbug.Log("Reporting analytics: " + eventName, false);
		}
		else
		{
			UnityEngine.Analytics.Analytics.CustomEvent(eventName, eventData);
		}
	}

	public static void SetUserId(string userId)
	{
		UnityEngine.Analytics.Analytics.SetUserId(userId);
	}
}
