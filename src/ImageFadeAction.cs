/*
 * Fades an Image once its activation action reports exactly 100 percent. StartFade arms the fade,
 * FixedUpdate lerps alpha each step, and when progress reaches 100 that Progress goes to this
 * action's own listeners. StartFade clears ActiveState and nothing here sets it again, so the fade
 * runs once.
 */
using System;
using Zenrodor;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

public class ImageFadeAction : EventAction
{
    [SerializeField]
    private EventAction _activationAction;
    [SerializeField]
    private Image _image;

    private float m_startAlpha;
    private bool m_fade;
    private Progress m_progress;

    [SerializeField]
    private float _fadeSpeed = 0.1f;
    [SerializeField]
    private bool _fadeIn = true;

    private bool m_activeState = true;

    public override event Action<Progress> ActionEvent;
    public override bool ActiveState { get { return m_activeState; } set { m_activeState = value; } }
    public override bool IsComplete { get { return m_progress.Percentage >= 100; } }

    [ContextMenu("Initialize")]
    private void Initialize()
    {
        _activationAction = GetComponent<EventAction>();
        _image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        _activationAction.ActionEvent += StartFade;
        m_startAlpha = _image.color.a;
    }

    private void OnDisable()
    {
        _activationAction.ActionEvent -= StartFade;
    }

    
    private void StartFade(Progress progress)
    {
        if(!ActiveState)
        {
            return;
        }

        // Partial progress never starts the fade.
        if (progress.Percentage != 100)
        {
            return;
        }

        m_progress = new Progress(0, 1, 0);
        m_fade = true;
        ActiveState = false;
    }

    private void FixedUpdate()
    {
        if(m_fade)
        {
            Fade();
        }
    }

    private void Fade()
    {
        float alpha = _image.color.a;

        if(m_progress.Percentage != 100)
        {
            if(_fadeIn)
            {
                // The target 1.1 lies past full alpha, so the lerp crosses 1 in a finite number of
                // steps instead of only nearing it. For example, alpha 0, _fadeSpeed 0.1 and a
                // step of 0.02 give t = 0.002, so alpha moves to 0.0022.
                alpha = Mathf.Lerp(alpha, 1.1f, Time.deltaTime * _fadeSpeed);
                m_progress.Value = alpha;
            }
            else
            {
                alpha = Mathf.Lerp(alpha, -0.1f, Time.deltaTime * _fadeSpeed);
                // Fading out mirrors this toward -0.1, and progress counts up as 1 minus alpha.
                m_progress.Value = 1f - alpha;
            }
            

            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, alpha);
        }
        else
        {
            // The fade stops before listeners are told, so later FixedUpdate calls skip Fade.
            m_fade = false;

            if(ActionEvent != null)
            {
                ActionEvent(m_progress);
            }
        }
    }
}
