/*
 * Punches the object's rotation 30 degrees around z through iTween at randomized intervals; alarm
 * starting at -1 fires immediately.
 */
using UnityEngine;

public class PunchMe : MonoBehaviour {
  public float delay = 2F;
  private float alarm = -1F;

  void Start() {
    transform.rotation = Quaternion.identity;
  }

  void Update() {
    if (alarm < Time.time) {
			iTween.PunchRotation(gameObject, Vector3.forward * 30F, 1F);
      // The next punch waits delay plus a random 0–1 seconds.
      alarm = Time.time + delay + UnityEngine.Random.value;
    }
  }
}
