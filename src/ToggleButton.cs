/*
 * Shows the on or off object to match a Toggle on the same GameObject, keeping exactly one of them
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleButton : MonoBehaviour
{
    private Toggle m_toggle;
    public GameObject _on;
    public GameObject _off;

    private void Awake()
    {
        m_toggle = GetComponent<Toggle>();
        m_toggle.onValueChanged.AddListener(ToggleState);
        // Applies the current value once, because the listener fires only on later changes.
        ToggleState(m_toggle.isOn);
    }

    void ToggleState(bool state)
    {
        if (state)
        {
            _on.SetActive(true);
            _off.SetActive(false);
        }
        else
        {
            _on.SetActive(false);
            _off.SetActive(true);
        }
    }
}
