using UnityEngine;

/// <summary>
/// Counts TotalSeconds down and shows what is left on its label as mm:ss; at zero the label is
/// cleared.
/// </summary>
public class Timer : MonoBehaviour {
	public float TotalSeconds;
	private UILabel label;

	void Start () {
		label = GetComponent<UILabel> ();
	}

	void Update () {
		if (TotalSeconds <= 0) {
			return;
		}
		TotalSeconds -= Time.deltaTime;
		if (TotalSeconds <= 0) {
			TotalSeconds = 0;
			label.text = string.Empty;
		} else {
			int seconds = (int)System.Math.Ceiling (TotalSeconds);
			label.text = string.Format ("{0:00}:{1:00}", seconds / 60, seconds % 60);
		}
	}
}
