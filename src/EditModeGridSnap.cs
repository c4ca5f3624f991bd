/*
 * Rounds the object's local position on every axis to the nearest multiple of snapValue whenever
 * Update runs outside play mode; in play mode it only logs and returns.
 */
using UnityEngine;
[ExecuteAlways]
public class EditModeGridSnap : MonoBehaviour
{
    public float snapValue = 0.5f;
    bool snapX = true;
    bool snapY = true;
    bool snapZ = true;
    void Update()
    {
        Debug.Log(Application.isPlaying);
        if (Application.isPlaying)
        {
            return;
        }
        // For snapValue 0.5, inverseSnap is 2, so x = 1.3 becomes Round(2.6) / 2 = 1.5.
        float inverseSnap = 1.0f / snapValue;
        transform.localPosition = new Vector3(
            snapX ? Mathf.Round(transform.localPosition.x * inverseSnap) / inverseSnap : transform.localPosition.x,
            snapY ? Mathf.Round(transform.localPosition.y * inverseSnap) / inverseSnap : transform.localPosition.y,
            snapZ ? Mathf.Round(transform.localPosition.z * inverseSnap) / inverseSnap : transform.localPosition.z
        );
        Debug.Log(1);
    }
}
