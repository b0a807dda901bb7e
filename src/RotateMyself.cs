/*
 * Turns its object about z by speed degrees per second (0 keeps it still).
 */
using UnityEngine;

public class RotateMyself : MonoBehaviour {
	public float speed;

	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0, 0, 1), speed * Time.deltaTime);
	}
}
