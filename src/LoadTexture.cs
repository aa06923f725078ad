using UnityEngine;
using UnityEngine.UI;

public class LoadTexture : MonoBehaviour {

    Image m_image;
    Sprite m_sprite;
    public string _textureLocation;

    void OnEnable()
    {
        // A new Image is added on every enable, so repeated enables stack Image components.
        m_image = gameObject.AddComponent<Image>();
        m_sprite = Resources.Load<Sprite>(_textureLocation);
        m_image.sprite = m_sprite;
    }
}
