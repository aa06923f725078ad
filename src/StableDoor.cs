/*
 * Door UI component that shows a door sprite and turns its button's clicks into an OnClick event
 * carrying the ID given by SetID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StableDoor : MonoBehaviour, IStableDoor {

    [Header("Button")]
    [SerializeField]
    private Button _button;
    [Header("Image")]
    [SerializeField]
    private Image _image;
    /// <summary>
    /// Stays 0 until SetID is called, so clicks before that report 0.
    /// </summary>
    private int _id;

    public event System.Action<int> OnClick;

    public void SetID(int id) {
        _id = id;
    }

    public void SetDoorSprite(Sprite sprite) {
        if (sprite == null) {
            throw new ArgumentNullException("sprite");
        }

        _image.sprite = sprite;

    }

    void OnEnable() {
        if (_button != null) {
            _button.onClick.AddListener(Click);
        }
    }

    void OnDisable() {
        if (_button != null) {
            _button.onClick.RemoveListener(Click);
        }
    }

    void Click() {
        if (OnClick != null) {
            OnClick(_id);
        }
    }
}
