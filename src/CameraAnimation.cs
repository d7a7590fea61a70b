/*
 * Loops the camera through cameraPositions: it starts at the first one, and each 60-second linear
 * move ends by calling Animate for the next.
 */
using UnityEngine;
public class CameraAnimation : MonoBehaviour {

		public Transform[] cameraPositions;
		private int currentPosition;

		private void Start ()
		{
				transform.position = cameraPositions [0].position;
				transform.rotation = cameraPositions [0].rotation;
				Animate ();
		}

		private void Update ()
		{
		}

		private void Animate ()
		{
				// The increment comes before the modulo, so the first move goes to index 1; with
				// three positions the order is 1, 2, 0, 1, and so on.
				currentPosition ++;
				iTween.MoveTo (gameObject, iTween.Hash ("position", cameraPositions [currentPosition % cameraPositions.Length], "time", 60f, "ignoretimescale", true
				,"easeType",iTween.EaseType.linear, "onComplete", "Animate"));

		}

}
