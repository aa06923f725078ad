/*
 * Pushes a ScrollRect up or down by adding or subtracting Force from its vertical velocity. If the
 * position sits at or beyond the end it moves away from, it is first set just inside the range.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestObject : MonoBehaviour
{
    public ScrollRect ScrollRect;
    public float Force = 500;
    public bool IsSelected;

    private void Next()
    {
        // A normalized position of 1 is the top and 0 is the bottom. The push is applied only
        // after the position leaves that end.
        if (ScrollRect.verticalNormalizedPosition >= 1)
            ScrollRect.verticalNormalizedPosition = .99f;
        
        ScrollRect.velocity  += new Vector2(0, Force);
    }
    
    private void Prev()
    {
        if (ScrollRect.verticalNormalizedPosition <= 0)
            ScrollRect.verticalNormalizedPosition = .01f;
        
        ScrollRect.velocity  -= new Vector2(0, Force);
    }
}
