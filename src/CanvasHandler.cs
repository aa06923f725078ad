/*
 * Fades one or two canvas groups in or out over a fixed time by driving BaseAnimation. Enable and
 * Disable first switch interactivity and raycast blocking at once, then start the animation. Each
 * progress update writes alpha from Progress, rising when enabled and falling when disabled.
 */
using UnityEngine;

/// <summary>
/// Handles the animation of the alpha component of a canvas group
/// </summary>
public class CanvasHandler : BaseAnimation, ICanvasHandler {
    [Header("The canvas group")]
    [SerializeField]
    private CanvasGroup _canvas = null;
    [SerializeField]
    [Header("Secondary canvas group(Optional)")]
    private CanvasGroup _canvasGroup = null;

    private bool _isEnabled;

    [SerializeField]
    [Header("The Animation time")]
    private float _animationTime = 1f;

    public void Enable() {
        _isEnabled = true;

        SetCanvasState(_isEnabled);

        StartAnimation(_animationTime);

    }

    public void Disable() {
        _isEnabled = false;

        SetCanvasState(_isEnabled);
        

        StartAnimation(_animationTime);
    }

    protected override void UpdateValues() {
        // Progress can pass 1 on the last step, so the clamp below keeps alpha in range; for
        // example, Progress 1.02 while disabling gives -0.02, which is clamped to 0.
        _canvas.alpha = _isEnabled ? Progress : 1 - Progress;

        _canvas.alpha = Mathf.Clamp(_canvas.alpha, 0f, 1f);

        if (_canvasGroup == null) return;

        _canvasGroup.alpha = _isEnabled ? Progress : 1 - Progress;

        _canvasGroup.alpha = Mathf.Clamp(_canvas.alpha, 0f, 1f);
    }

    protected override void onCompleted() {
        base.onCompleted();
    }


    void SetCanvasState(bool state) {

        // Without a main group the secondary group is skipped as well.
        if (_canvas == null) return;
        
        _canvas.interactable = state;
        _canvas.blocksRaycasts = state;

        if (_canvasGroup == null) return;

        _canvasGroup.interactable = state;
        _canvasGroup.blocksRaycasts = state;

    }
}
