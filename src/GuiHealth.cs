/*
 * Follows its object with a screen-space health slider, and drifts the object right until it is
 * caught. While it stays inside the object named VatCan, the slider drains. At zero, the other
 * object's animation goes back to running and this object and its slider are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class GuiHealth : MonoBehaviour {

	public Vector3 pos;
	public float xOffset;
	public float yOffset;
	public Texture aTexture;
	private bool isShow = false;
	private bool ismove = false;
    public Slider slider;
	private Animator anim;
	
	private void Start () {
		// The slider stays hidden until the first contact in OnTriggerStay2D.
		slider.gameObject.SetActive(false);
		anim = gameObject.GetComponent<Animator> ();
	}
	// Update is called once per frame
	void Update () {

		// Projects the world point offset by xOffset and yOffset to screen coordinates, so the
		// slider can be placed over the object.
		pos = Camera.main.WorldToScreenPoint (new Vector3 (transform.position.x + xOffset, transform.position.y + yOffset, transform.position.z));

		// ismove is set on the first contact, so both the slider tracking and the drift of one
		// unit per second stop for good from then on.
		if (!ismove) {
			slider.transform.position = pos;
			gameObject.transform.Translate (Vector3.right * Time.deltaTime);
		}
	}

	void OnGUI () {
		if (isShow) {

		}
	}
	public float getSlider () {
		return slider.value;
	}
   private void OnTriggerStay2D(Collider2D other) {
		if (other.gameObject.name == "VatCan") {
			slider.gameObject.SetActive(true);
			// Each stay callback subtracts 0.005, so a value of 1 lasts 200 callbacks.
			slider.value -= 0.005F;
			isShow = true;
			ismove = true;
			anim.SetBool ("isKill", true);
			anim.SetBool ("isRun", false);

			if (slider.value <= 0) {
				// Puts the other object back into its run state, since this object is about to be
				// removed.
				other.gameObject.GetComponent<Animator>().SetBool ("isKill", false);
				other.gameObject.GetComponent<Animator>().SetBool ("isRun", true);
				Destroy (gameObject);
				Destroy (slider.gameObject);
			}

		}
	}
}
