/*
 * Destroys the whole GameObject this sits on, not just the component.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
