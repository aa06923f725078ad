/*
 * Shows or hides a CanvasGroup by setting alpha, raycast blocking and interactability together, so
 * a hidden group stays active but is invisible and ignores input.
 */
using UnityEngine;

public class CanvasAlphaControl : MonoBehaviour
{
    public void Open(CanvasGroup canvas)
    {
        SwitchCanvasState(true, canvas);
    }

    public void Close(CanvasGroup canvas)
    {
        SwitchCanvasState(false, canvas);
    }

    private void SwitchCanvasState(bool state, CanvasGroup canvas)
    {
        canvas.alpha = state ? 1 : 0;
        canvas.blocksRaycasts = state;
        canvas.interactable = state;
    }
}
