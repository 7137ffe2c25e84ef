/*
 * When main is called it plays buttonSound, and next loads the PlayWindow scene 0.5 seconds later;
 * Shot.currentScore is left unchanged.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	
	public AudioSource sound;
	
	public AudioClip buttonSound;

	public virtual void Start () {
		sound = gameObject.GetComponent<AudioSource>();
	}
	public virtual void Update () {
	}
	public virtual void main () {
		sound.PlayOneShot(buttonSound);
		Invoke("next", 0.5f);
	}
	public virtual void next () {
		Application.LoadLevel("PlayWindow");
	}
}
