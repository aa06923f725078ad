/// <summary>
/// A row of animations played one after another.
/// </summary>
public interface ICollectionAnimations {
    event System.Action OnTotalAnimationCompleted;
    void Init(int totalToAnimate, float animationTime);
    void ResetAnimations();
}
