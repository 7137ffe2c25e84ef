/*
 * A component whose Start and Update are both empty.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour {

	public virtual void Start () {
	}
	public virtual void Update () {
	}
}
