/*
 * Scrolls the view vertically by drag. While the mouse is held, the pointer's world y is compared
 * with the previous frame's, and the camera, ManagerButtonIcon and VirtualPlane are translated
 * together at Speed units per second, opposite to the drag. Start plays and loops the first
 * AudioSource and resets time scale and volume to 1. MoveCamera repeats the Update logic and
 * shares its counters, so each call also counts as a held frame.
 */
using UnityEngine;

public class TestCamera : MonoBehaviour {
	public float Speed;
	Vector3 previousPos;
	Vector3 currentPos;
	int heldFrames;
	public GameObject ManagerButtonIcon;
	public GameObject VirtualPlane;
	/// <summary>
	/// Static, so every AudioSource on this object is reachable from other scripts; Start needs at
	/// least one to exist.
	/// </summary>
	public static AudioSource[] _audio;
	void Start () {
		heldFrames = 0;
		_audio = this.gameObject.GetComponents<AudioSource>();
		_audio [0].Play ();
		_audio [0].loop = true;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton (0)) {
			heldFrames = heldFrames + 1;
			previousPos = currentPos;
			Vector3 pos =	Camera.main.ScreenToWorldPoint (Input.mousePosition);
			currentPos = pos;

			// The first four held frames only record positions, which replaces the stale
			// currentPos left from the previous press before any comparison; the fifth frame is
			// the first that can scroll.
			if (heldFrames > 4) {
				// A drag downward by more than 0.2 world units in one frame scrolls up, only while
				// y is below -0.2; the check comes before the step, so y can end slightly above
				// that limit.
				if (previousPos.y - currentPos.y > 0.2) {
					if (this.transform.position.y < -0.2) {
						this.gameObject.transform.Translate (Vector3.up * Speed * Time.deltaTime);
						ManagerButtonIcon.transform.Translate (Vector3.up * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.up * Speed * Time.deltaTime);
					}

				}
			
				if (currentPos.y - previousPos.y > 0.2) {
					// Lower limit: scrolling down stops once y reaches -5.1, again checked before
					// the step.
					if (this.transform.position.y > -5.1) {
						this.gameObject.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						ManagerButtonIcon.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.down * Speed * Time.deltaTime);
					}
				}
			} else {
				// While the drag is still under the threshold, this returns early, so a release in
				// the same frame does not reset heldFrames.
				return;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			heldFrames = 0;
		}
	}
	public void MoveCamera(){
		if (Input.GetMouseButton (0)) {
			heldFrames = heldFrames + 1;
			previousPos = currentPos;
			Vector3 pos =	Camera.main.ScreenToWorldPoint (Input.mousePosition);
			currentPos = pos;

			if (heldFrames > 4) {
				if (previousPos.y - currentPos.y > 0.2) {
					if (this.transform.position.y < -0.2) {
						this.gameObject.transform.Translate (Vector3.up * Speed * Time.deltaTime);
						ManagerButtonIcon.transform.Translate (Vector3.up * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.up * Speed * Time.deltaTime);
					}

				}

				if (currentPos.y - previousPos.y > 0.2) {
					if (this.transform.position.y > -5.1) {
						this.gameObject.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						ManagerButtonIcon.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.down * Speed * Time.deltaTime);
					}
				}
			} else {
				return;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			heldFrames = 0;
		}
	}
}
