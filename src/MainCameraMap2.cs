using UnityEngine;

/// <summary>
/// Scrolls the map camera vertically while the left mouse button is dragged, carrying VirtualPlane
/// and the hero health bar along by the same step.
/// </summary>
public class MainCameraMap2 : MonoBehaviour {
	public float Speed;
	Vector3 previousPos, currentPos; 
	int heldFrames;
	public GameObject VirtualPlane;
	/// <summary>
	/// Static, so it holds the sources of the most recently started instance and can be reached
	/// without a reference.
	/// </summary>
	public static AudioSource[] _audio;
	public GameObject HealthBarDesantHero;
	// Use this for initialization
	void Start () {
		heldFrames = 0;
		_audio = gameObject.GetComponents<AudioSource>();
		_audio[0].Play();
		_audio[0].loop = true;
		// Sets time scale and global volume back to normal when the map loads.
		Time.timeScale = 1f;
		AudioListener.volume = 1;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			// The first four held frames only sample positions, so a stale currentPos from the
			// previous drag does not cause a jump.
			heldFrames++;
			previousPos = currentPos;
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			currentPos = worldPos;
			if (heldFrames > 4) {
				// A pointer move of more than 0.2 world units between frames counts as a drag. The
				// camera moves the opposite way to the drag and stays between y -5 and -0.2; each
				// step can overshoot a bound by one frame's movement.
				if (previousPos.y - currentPos.y > 0.2) {
					if (transform.position.y < -0.2) {
						gameObject.transform.Translate (Vector3.up * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.up * Speed * Time.deltaTime);	
						CheckHealthHeroUp ();
					} 
				}
				if (currentPos.y - previousPos.y > 0.2) {
					if (transform.position.y > -5) {
						gameObject.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						VirtualPlane.transform.Translate (Vector3.down * Speed * Time.deltaTime);
						CheckHealthHeroDown ();
					}

				}
			} else {
				// Ends the frame early, so a release during the first four frames is never seen
				// and heldFrames is not reset; the count carries on into the next press.
				return;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			heldFrames = 0;
		}
	}
	void CheckHealthHeroUp(){
		if (HealthBarDesantHero != null) {
			HealthBarDesantHero.transform.Translate (Vector3.up * Speed * Time.deltaTime);
		}
	}
	void CheckHealthHeroDown(){
		if (HealthBarDesantHero != null) {
			HealthBarDesantHero.transform.Translate (Vector3.down * Speed * Time.deltaTime);
		}
	}
}
