/*
 * Shakes a camera while shakeDuration is positive. Each frame, it offsets the local position by a
 * random point inside a sphere of radius shakeAmount around the position captured in OnEnable, and
 * counts the timer down. When the timer runs out, it snaps the camera back.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour
{

    public Transform camTransform;


    public float shakeDuration;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos,originalPos1;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = (Transform)GetComponent(typeof(Transform));
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // For example, setting 0.35 with decreaseFactor 1 shakes for 0.35 s, while
            // decreaseFactor 2 halves that time.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
