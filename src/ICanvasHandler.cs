/// <summary>
/// Shows or hides a canvas.
/// </summary>
public interface ICanvasHandler {
    void Enable();
    void Disable();
}
