// Stand-in for the flies plug-in: a small working replacement that puts a copy of the fly prefab at a
// random point within its radius.
using System;
using UnityEngine;

public class FliesSystem : MonoBehaviour {
	public GameObject fly;
	public float radius = 5;

	public void CreateOne() {
		double angle = UnityEngine.Random.Range(0f, 2 * (float)Math.PI);
		float distance = UnityEngine.Random.Range(0f, radius);
		Vector3 offset = new Vector3((float)Math.Cos(angle) * distance, 0, (float)Math.Sin(angle) * distance);
		Instantiate(fly, transform.position + offset, Quaternion.identity);
	}
}
