using UnityEngine;

/// <summary>
/// Holds each field's objects; only the current field's are shown.
/// </summary>
public class ActivityManager : MonoBehaviour {
	public GameObject[] fields;

	public void setFields () {
		for (int index = 0; index < fields.Length; index++) {
			fields [index].SetActive (index == UserPrefs.currentField - 1);
		}
	}
}
