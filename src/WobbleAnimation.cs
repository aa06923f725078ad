using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the object using wobble size, dampen, and min
/// </summary>
public class WobbleAnimation : MonoBehaviour
{
    private RectTransform _transform;

    [SerializeField]
    [Header("Wobble Size")]
    private float _wobbleSize = 1;

    [Header("Wobble Dampen")]
    [SerializeField]
    private float _wobbleDampen = 0.9f;

    [Header("Wobble Min")]
    [SerializeField]
    private float _wobbleMin = 0.001f;

    void OnEnable()
    {
        _transform = GetComponent<RectTransform>();

        StartWobble();
    }

    void OnDisable()
    {
        // This passes a new enumerator, not the running one.
        StopCoroutine(Wobble(_wobbleSize));
    }

    void StartWobble()
    {
        StartCoroutine(Wobble(_wobbleSize));
    }

    IEnumerator Wobble(float size)
    {
        // With a size of 1, a dampen of 0.9 and a min of 0.001 this lasts about 66 frames; a
        // dampen of 1 or more never ends.
        while (size > _wobbleMin)
        {
            size *= _wobbleDampen;

            var newPosition = _transform.localPosition;
            // Offsets add up and are never undone, so the object ends away from where it started.
            newPosition.x += UnityEngine.Random.Range(-size, size);
            newPosition.y += UnityEngine.Random.Range(-size, size);
            _transform.localPosition = newPosition;

            yield return null;
        }
    }
}
