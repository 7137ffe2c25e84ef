/*
 * Each left click casts a ray up to 100 units from the main camera. A hit tagged "Doubutu" adds
 * 50, and one tagged "Bakudan" subtracts 500 and spawns bakuhatu where it stood; either target is
 * destroyed. Every frame the score text shows currentScore.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Shot : MonoBehaviour {
	
	public static bool destroy;
	
	public GameObject score;
	private Text scoreText;
	
	/// <summary>
	/// Static, so GameEnd, GameRetry and GameSystem read or reset it; it can go negative, e.g. +50
	/// then -500 gives -450.
	/// </summary>
	public static int currentScore;
	
	public GameObject bakuhatu;
	
	public AudioSource sound;
	
	public AudioClip shotSound;

	public virtual void Start () {
		sound = gameObject.GetComponent<AudioSource>();
		scoreText = score.GetComponent<Text>();
	}
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100)) {
				Debug.DrawLine(ray.origin, hit.point);
				if (hit.transform.tag == "Doubutu") {
					currentScore += 50;
					sound.PlayOneShot(shotSound);
					Destroy(hit.transform.gameObject);
				} else if (hit.transform.tag == "Bakudan") {
					Vector3 position = hit.transform.position;
					currentScore -= 500;
					Destroy(hit.transform.gameObject);
					Instantiate(bakuhatu, position, gameObject.transform.rotation);
				}
			}
		}
		scoreText.text = (string.Empty + currentScore);
		if (GameSystem.isPlaying == false) score.SetActive(false);
		else if (GameSystem.isPlaying) score.SetActive(true);
	}
}
