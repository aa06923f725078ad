/*
 * Returns its serialized mane Image array itself, not a copy, so changes to its elements affect
 * this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mane : MonoBehaviour
{
    [SerializeField]
    private Image[] _maneImages;

    public Image[] GetManeImages()
    {
        return _maneImages;
    }
}
