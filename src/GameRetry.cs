/*
 * When main is called it plays buttonSound, resets Shot.currentScore to 0, and next loads
 * PlayWindow again 0.5 seconds later, starting a fresh round.
 */
using UnityEngine;

public class GameRetry : MonoBehaviour {
	
	public AudioSource sound;
	
	public AudioClip buttonSound;

	public virtual void Start () {
		sound = gameObject.GetComponent<AudioSource>();
	}
	public virtual void Update () {
	}
	public virtual void main () {
		sound.PlayOneShot(buttonSound);
		Shot.currentScore = 0;
		Invoke("next", 0.5f);
	}
	public virtual void next () {
		Application.LoadLevel("PlayWindow");
	}
}
