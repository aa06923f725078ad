/*
 * Shakes a UI object around its position each time it is enabled. The jitter shrinks every frame
 * until it falls below a minimum, and then the object is put back where it started.
 */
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

    private Coroutine _wobble;

    void OnEnable()
    {
        _transform = GetComponent<RectTransform>();

        StartWobble();
    }

    void OnDisable()
    {
        if (_wobble != null) StopCoroutine(_wobble);
    }

    void StartWobble()
    {
        _wobble = StartCoroutine(Wobble(_wobbleSize));
    }

    IEnumerator Wobble(float size)
    {
        // Captured on each enable, so the shake centres on wherever the object is at that moment.
        var startPosition = _transform.localPosition;
        // With size 1, dampen 0.9 and min 0.001 the loop runs 66 frames; a dampen of 1 or more
        // never shrinks the size.
        while (size > _wobbleMin)
        {
            size *= _wobbleDampen;

            // Each offset is taken from the start position, where the object ends.
            var newPosition = startPosition;
            newPosition.x += UnityEngine.Random.Range(-size, size);
            newPosition.y += UnityEngine.Random.Range(-size, size);
            _transform.localPosition = newPosition;

            // Waits one frame between jumps.
            yield return null;
        }
        _transform.localPosition = startPosition;
    }
}
