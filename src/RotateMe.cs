/*
 * Spins the object about its local axe at a speed picked once between speedMin and speedMax,
 * scaled by coef, in degrees per second.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {
	public float speedMin = 20.0f;
	public float speedMax = 40.0f;
	public float coef = 1F;
    public Vector3 axe = Vector3.up;
	private float speed;

	void Start() {
		speed = Random.Range(speedMin, speedMax);
	}

	void Update () {
		transform.Rotate(axe, coef * speed * Time.deltaTime, Space.Self);
	}
}
