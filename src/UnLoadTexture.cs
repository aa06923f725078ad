/*
 * When disabled, destroys each listed Image component and then this component itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLoadTexture : MonoBehaviour {

    public Image[] m_images;

    void OnDisable()
    {
        foreach (var image in m_images)
        {
            Object.Destroy(image);
        }

        Object.Destroy(this);
    }
}
