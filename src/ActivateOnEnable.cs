/*
 * Mirrors this component's enabled state onto another object: enabling shows it and disabling
 * hides it.
 */
using UnityEngine;

public class ActivateOnEnable : MonoBehaviour
{

    public GameObject _object;

    void OnEnable()
    {
        _object.SetActive(true);
    }

    void OnDisable()
    {
        _object.SetActive(false);
    }
}
