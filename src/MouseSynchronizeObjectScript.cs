/*
 * Each left-button press instantiates Prefab under the pointer, with screen z set to 10 so the
 * copy lands 10 units in front of the main camera.
 */
using UnityEngine;
using System;

/// <summary>
/// マウスに同期してPrefabを生成する。
/// </summary>
public class MouseSynchronizeObjectScript : MonoBehaviour {
	
	/// <summary>
	/// 生成するPrefab
	/// </summary>
	public GameObject Prefab;
	private Vector3 clickPosition;

	public virtual void Start () {
	}
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0)) {
			clickPosition = Input.mousePosition;
			clickPosition.z = 10.0f;
			UnityEngine.Object.Instantiate(Prefab, Camera.main.ScreenToWorldPoint(clickPosition), Prefab.transform.rotation);
		}
	}
}
