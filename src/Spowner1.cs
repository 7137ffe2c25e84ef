using UnityEngine;
using System;

public class Spowner<T> : MonoBehaviour {
	
	public GameObject[] ballPrefab;
	
	/// <summary>
	/// check is static, shared by all instances of one spawner class T, as spown is: each SpownerN
	/// has its own. It blocks a new drop until Drob runs 2.5 seconds later.
	/// </summary>
	public static bool check;
	
	public static bool spown;

	public virtual void Start () {
		check = true;
	}
	public virtual void Update () {
		// spown is only cleared when a drop happens. A request made while check is false stays
		// pending and fires once the gate reopens.
		if (spown && check) {
			DropBall(1);
			check = false;
			spown = false;
		}
	}
	public virtual void DropBall (int count) {
		int index = 0;
		while (index < count) {
			GameObject prefab;
			// The index is 0 to 2, so ballPrefab needs at least three entries.
			prefab = ballPrefab[UnityEngine.Random.Range(0, 3)];
			UnityEngine.Object.Instantiate(prefab, transform.position, transform.rotation);
			// Each dropped ball schedules its own reopening of the gate.
			Invoke("Drob", 2.5f);
			++index;
		}
	}
	public virtual void Drob () {
		check = true;
	}
}

public class Spowner1 : Spowner<Spowner1> { }
