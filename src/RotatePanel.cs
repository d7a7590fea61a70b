/*
 * Turns the panel by rotation when it is enabled and by the opposite amount when it is disabled.
 * The local rotation saved in Awake serves as the rest pose for both directions.
 */
using UnityEngine;

public class RotatePanel : MonoBehaviour {

	public Vector3 rotation;
	public float time;
	
	private Quaternion originalRotation;
	public bool isLocal = true;
	public bool ignoreTimeScale = true;


	void OnEnable(){
		Animate ();
	}
	
	void OnDisable(){
		AnimateReverse ();
	}

	// Use this for initialization
	void Awake () {
		originalRotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Animate(){
		// Resetting first makes each opening start from the same pose, even if the previous
		// closing tween had not finished.
		transform.localRotation = originalRotation;
		iTween.RotateAdd (gameObject, iTween.Hash (
				"amount", rotation,
				"time", time,
				"isLocal", isLocal,
				"ignoreTimeScale", ignoreTimeScale
		));
	}

	void AnimateReverse(){
		iTween.RotateAdd (gameObject, iTween.Hash (
				"amount", rotation*-1,
				"time", time,
				"isLocal", isLocal,
				"ignoreTimeScale", ignoreTimeScale,
				"onComplete","OnCompleteReverseAnimation"));
	}

	/// <summary>
	/// Ends the closing turn exactly on the saved pose.
	/// </summary>
	void OnCompleteReverseAnimation(){
		transform.localRotation = originalRotation;
	}
	
}
