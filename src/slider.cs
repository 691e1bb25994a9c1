using UnityEngine;

/// <summary>
/// Follows target at the offset measured in Start, easing toward that spot on each physics step.
/// </summary>
public class slider : MonoBehaviour {

    public Transform target;

    // The offset between the target and this slider.
    Vector3 offset;

    public float smoothing = 5f;

    void Start ()
    {
        offset = transform.position - target.position;
    }

    void FixedUpdate ()
    {
        Vector3 targetCamPos = target.position + offset;
        // In FixedUpdate deltaTime is the fixed step, so with smoothing 5 and a 0.02 s step the
        // slider closes a tenth of the gap per step.
        transform.position = Vector3.Lerp (transform.position, targetCamPos, smoothing * Time.deltaTime);
    }
}
