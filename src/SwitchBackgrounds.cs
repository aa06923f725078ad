using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles through the background list, greying out and showing a lock over backgrounds that are not
/// owned.
/// </summary>
public class SwitchBackgrounds : MonoBehaviour
{
    public Image _image;
    public Color _disabledColour;
    public GameObject _lock;

    public BaseBackground[] _backgrounds;

    private int m_currentIndex;
    private BaseBackground m_currentBackground;

    void OnEnable()
    {
        m_currentBackground = _backgrounds[m_currentIndex];
        _image.sprite = m_currentBackground.BackgroundSprite;
        SetActiveState(m_currentBackground.IsOwned);

        foreach (BaseBackground b in _backgrounds)
        {
            b.Item.ItemUnlocked += Unlock;
        }
    }

    private void OnDisable()
    {
        foreach (BaseBackground b in _backgrounds)
        {
            b.Item.ItemUnlocked -= Unlock;
        }
    }

    public void NextBackground()
    {
        Step(1);
    }

    public void PreviousBackground()
    {
        Step(-1);
    }

    /// <summary>
    /// Wraps at both ends, so with three backgrounds stepping back from 0 lands on 2. Backgrounds
    /// whose CanDisplay is false are skipped by stepping again in the same direction. If none can
    /// display, nothing changes.
    /// </summary>
    private void Step(int direction)
    {
        if (!System.Array.Exists(_backgrounds, b => b.CanDisplay()))
        {
            return;
        }

        m_currentBackground.gameObject.SetActive(false);

        if (m_currentBackground.BackgroundSelected != null)
        {
            m_currentBackground.BackgroundSelected(false);
        }

        // m_currentIndex still indexes the outgoing background here, so this deactivates the old
        // one's action before the index moves.
        if (_backgrounds[m_currentIndex].Action != null)
        {
            _backgrounds[m_currentIndex].Action.DeActivateFunction();
        }

        m_currentIndex += direction;
        if (m_currentIndex >= _backgrounds.Length)
        {
            m_currentIndex = 0;
        }

        if (m_currentIndex < 0)
        {
            m_currentIndex = _backgrounds.Length - 1;
        }

        m_currentBackground = _backgrounds[m_currentIndex];

        if (!_backgrounds[m_currentIndex].CanDisplay())
        {
            Step(direction);
            return;
        }

        _image.sprite = m_currentBackground.BackgroundSprite;
        m_currentBackground.gameObject.SetActive(true);

        if (m_currentBackground.IsOwned)
        {
            SetActiveState(true);
        }
        else
        {
            SetActiveState(false);
        }
    }

    /// <summary>
    /// Raises BackgroundSelected with the state, so listeners show only an owned background's objects.
    /// </summary>
    public void SetActiveState(bool state)
    {
        if(state)
        {
            _image.color = Color.white;
            _lock.SetActive(false);

            if (m_currentBackground.Action != null)
            {
                m_currentBackground.Action.ActivateFunction();
            }
        }
        else
        {
            _image.color = _disabledColour;
            _lock.SetActive(true);
        }

        if (m_currentBackground.BackgroundSelected != null)
        {
            m_currentBackground.BackgroundSelected(state);
        }
    }

    /// <summary>
    /// Wired to every background's unlock event; it unlocks the one shown only when that one is now
    /// owned and still shows its lock.
    /// </summary>
    private void Unlock()
    {
        if (_lock.activeSelf && m_currentBackground.IsOwned)
        {
            SetActiveState(true);
        }
    }
}
