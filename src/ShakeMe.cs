/*
 * Rocks the object back and forth about its local z axis.
 */
using UnityEngine;

public class ShakeMe : MonoBehaviour {
	public float size = 0.1F;
	public float speed = 2F;

	void FixedUpdate () {
    // The angle in degrees spans ±size/2, which is ±0.05 with the defaults.
    float angle = Mathf.Sin(Time.time * speed) * 0.5F * size;
		transform.localRotation = Quaternion.Euler(0, 0, angle);
	}
}
