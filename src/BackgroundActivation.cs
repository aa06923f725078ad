using UnityEngine;

public class BackgroundActivation : MonoBehaviour
{
    public BaseBackground _background;
    // Use this for initialization
    void Start()
    {
        // Start runs after OnEnable, so the subscription is in place before this first hide.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Only OnDestroy removes the handler, so it is taken off first, and repeated enables keep
        // one.
        _background.BackgroundSelected -= SetState;
        _background.BackgroundSelected += SetState;
    }

    void OnDestroy()
    {
        _background.BackgroundSelected -= SetState;
    }

    public void SetState(bool state)
    {
        gameObject.SetActive(state);
    }
}
