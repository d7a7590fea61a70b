/*
 * Moves the object back and forth between from and to without end. Each leg first snaps to its
 * start point, then tweens to the other end over time seconds. It names the opposite method as
 * iTween's onComplete, so Animate and AnimateReverse call each other in turn.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour {

	public Vector3 to;
	public Vector3 from;
	public float time = 0.5f;


	public bool isLocal = true;
	public bool ignoreTimeScale = true;

	// Use this for initialization
	void Start () {
		Animate ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Animate(){

				// Snapping first makes each leg start exactly at its end point, even if the last
				// tween stopped short.
				if (isLocal) {
						transform.localPosition = from;
				} else {
						transform.position = from;
				}

				iTween.MoveTo (gameObject, iTween.Hash (
				"position", to,
				"time", time,
				"isLocal", isLocal,
				"ignoreTimeScale", ignoreTimeScale,
				"onComplete","AnimateReverse"));
	}

	void AnimateReverse(){
		if (isLocal) {
			transform.localPosition = to;
		} else {
			transform.position = to;
		}
		
		iTween.MoveTo (gameObject, iTween.Hash (
			"position", from,
			"time", time,
			"isLocal", isLocal,
			"ignoreTimeScale", ignoreTimeScale,
			"onComplete","Animate"));
	}
}
