/*
 * Each left-button press places one copy of Prefab at the clicked point, pushed 10 units in front
 * of the main camera and keeping the prefab's own rotation.
 */
using UnityEngine;
using System;

/// <summary>
/// マウスに同期してPrefabを生成する。
/// マウスの座標にPrefabを生成するのではなく、その場クリックで生成する。
/// </summary>
public class ClickPositionCreatePrefabScript : MonoBehaviour {
	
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
