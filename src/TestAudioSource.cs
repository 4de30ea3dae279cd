/*
 * Plays clip1 from the attached AudioSource while an "enemy"-tagged collider stays inside this
 * trigger.
 */
using UnityEngine;

public class TestAudioSource : MonoBehaviour {
	AudioSource audio_minigun;
	public AudioClip clip1;
	public AudioClip clip2;
	void Start () {
		this.audio_minigun = this.gameObject.GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "enemy") {
		
		}
	}
	/// <summary>
	/// Each stay callback flips the sound: if it is playing it is stopped, otherwise clip1 starts,
	/// so successive physics steps alternate between playing and stopping.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "enemy") {
			if (audio_minigun.isPlaying) {
				print ("ko chay nua");
				audio_minigun.Stop ();
			} else {
				audio_minigun.PlayOneShot(clip1);
			}

		}
	}
}
