using UnityEngine;

/// <summary>
/// Slides its panel in by movement when enabled and back when disabled.
/// </summary>
public class MovePanel : MonoBehaviour {
	public Vector3 movement;
	public float time = 0.5f;
	public bool ignoreTimeScale = true;
	private Vector3 originalPosition;

	void Awake () {
		originalPosition = transform.localPosition;
	}

	void OnEnable () {
		Move (originalPosition + movement);
	}

	void OnDisable () {
		Move (originalPosition);
	}

	private void Move (Vector3 position) {
		iTween.MoveTo (gameObject, iTween.Hash (
				"position", position,
				"time", time,
				"isLocal", true,
				"ignoreTimeScale", ignoreTimeScale));
	}
}
