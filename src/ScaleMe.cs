/*
 * Pulses the object's uniform local scale with a sine wave.
 */
using UnityEngine;

public class ScaleMe : MonoBehaviour {
	public float center = 0.7F;
	public float size = 0.1F;
	public float speed = 2F;

	void FixedUpdate () {
		// The scale spans center ± size/2, which is 0.65 to 0.75 with the defaults.
		float scale = Mathf.Sin(Time.time * speed) * 0.5F * size + center;
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
