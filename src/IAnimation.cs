/// <summary>
/// An animation that can be started, reset and reports its completion.
/// </summary>
public interface IAnimation {
    event System.Action OnCompleted;
    void ResetAnimation();
    void StartAnimation(float animationTime, float customUpdateTime = 0f);
}
