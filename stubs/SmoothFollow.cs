// Stand-in for Unity's Standard Assets SmoothFollow: every frame its object moves part of the way to
// its target and turns to the target's heading, so the pieces trail one after another.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;

	void Update () {
		transform.position = Vector3.Lerp (transform.position, target.position, 0.2f * Time.timeScale);
		transform.localEulerAngles = target.rotation.eulerAngles;
	}
}
