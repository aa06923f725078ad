/*
 * Loads the "DB" resource on demand from the component's context menu, and discards the result.
 */
using UnityEngine;

public class TestLoading : MonoBehaviour 
{
    [ContextMenu("Load")]
    public void Load()
    {
        Resources.Load("DB");
    }
}
