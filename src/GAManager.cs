using UnityEngine;

/// <summary>
/// Game analytics. No analytics service is reachable, so each design event is written to the log.
/// </summary>
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent (string eventName) {
		Debug.Log ("GA design event: " + eventName);
	}
}
