/*
 * Oscillates the object along axe around the local position it had at Awake.
 */
using UnityEngine;

public class MoveMe : MonoBehaviour {
	public float size = 1F;
	public float speed = 1F;
	public Vector3 axe = Vector3.up;
	private Vector3 startPosition;

	void Awake() {
		startPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// The offset swings between -size and +size times axe, repeating every 2π/speed seconds.
		transform.localPosition = startPosition + axe * (size * Mathf.Sin(Time.time * speed));
	}
}
