// Small working replacement of iTween: only PunchRotation, driven by the engine's frames.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Quaternion rest;
    Vector3 amount;
    float time, elapsed;

    // Over time seconds the rotation swings about where it was at the call by up to amount degrees
    // per axis, dying down, and ends there.
    public static void PunchRotation(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        if (tween.elapsed >= tween.time)
            tween.rest = target.transform.rotation;
        tween.amount = amount;
        tween.time = time;
        tween.elapsed = 0;
    }

    void Update()
    {
        if (elapsed >= time)
            return;
        elapsed += Time.deltaTime;
        float left = 1 - Mathf.Clamp(elapsed / time, 0, 1);
        float swing = Mathf.Sin(left * 3 * (float)System.Math.PI) * left;
        transform.rotation = rest * Quaternion.Euler(amount.x * swing, amount.y * swing, amount.z * swing);
    }
}
