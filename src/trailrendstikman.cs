using UnityEngine;

/// <summary>
/// Lengthens the trail while the parent's speed is above nach and shortens it otherwise, within
/// mtime and mxtime.
/// </summary>
public class trailrendstikman : MonoBehaviour { // скрипт трейлера позади объекта

	public bool trail; // индикатор разгона
	public float time; // оставшееся время трейлера
	public float mtime; // минимальное время трейлера
	public float mxtime = 1.0f; // макс время трейлера
	public float nach = 20; // минимальная скорость начала трейлера


	void Start () {
	}

	void Update () {
		// The time from the last frame is applied before this frame's change, so the trail lags
		// one frame.
		gameObject.transform.GetComponent<TrailRenderer> ().time = time;
		if (gameObject.transform.parent.GetComponent<Rigidbody2D> ().velocity.magnitude > nach) {
			trail = true;
		} else
			trail = false;
		// Steps of 0.07 can overshoot mxtime by up to one step, e.g. 0.98 becomes 1.05.
		if (trail==true && time < mxtime) { //увеличение остатка трейлера
			time += 0.07f;
		}
		if (trail==false && time > mtime) { // уменьшение остатка трейлера
			time -= 0.1f;
			if (time < mtime) { // not below the minimum
				time = mtime;
			}
		}
		}
}
