/*
 * Gives the Renderer a sorting layer the first frame the object lies inside one of three regions;
 * the earlier test wins if two regions match. Destroy(gameObject, 3) runs every frame, and the
 * first call already removes the object about three seconds after its first Update.
 */
using UnityEngine;
using System;

/// <summary>
/// 自動でオブジェクトを破棄する。
/// </summary>
public class DestroyObject : MonoBehaviour {
	
	/// <summary>
	/// Start sets it true and the first region match clears it, so the layer is assigned at most
	/// once.
	/// </summary>
	public bool check;

	public virtual void Start () {
		check = true;
	}
	public virtual void Update () {
		if (!(gameObject.transform.position.x < -5.5f)) {
			if (!(5.5f < gameObject.transform.position.x)) {
				if (!(gameObject.transform.position.y <= -1)) {
					if (!(1 <= gameObject.transform.position.y)) {
						if ((gameObject.transform.position.z == 0) && check) {
							gameObject.GetComponent<Renderer>().sortingLayerName = "3";
							check = false;
						}
					}
				}
			}
		}
		// Example: at (0, 2, 5) the first test fails because y is not below 1, this test passes
		// with 1 < y ≤ 3, and the layer becomes "1".
		if (!(gameObject.transform.position.x < -5)) {
			if (!(5 < gameObject.transform.position.x)) {
				if (!(gameObject.transform.position.y <= 1)) {
					if (!(3 < gameObject.transform.position.y) && check) {
						gameObject.GetComponent<Renderer>().sortingLayerName = "1";
						check = false;
					}
				}
			}
		}
		if (!(gameObject.transform.position.z < -3)) {
			if (!(-1 < gameObject.transform.position.z) && check) {
				gameObject.GetComponent<Renderer>().sortingLayerName = "8";
				check = false;
			}
		}
		UnityEngine.Object.Destroy(gameObject, 3);
	}
}
