/*
 * Moves this object under _targetObject once the activation action reports 100 percent, then
 * reports its own full Progress to its listeners, as CollisionAction does. It listens only while
 * enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

public class ChangeParentAction : EventAction
{
    public EventAction _activationAction;
    public GameObject _targetObject;

    private Progress m_progress;
    private bool m_activeState = true;

    public override event Action<Progress> ActionEvent;
    public override bool ActiveState { get { return m_activeState; } set { m_activeState = value; } }
    /// <summary>
    /// m_progress is set only after the reparenting below.
    /// </summary>
    public override bool IsComplete { get { return m_progress.Percentage >= 100; } }

    private void OnEnable()
    {
        _activationAction.ActionEvent += ChangeParent;
    }

    private void OnDisable()
    {
        _activationAction.ActionEvent -= ChangeParent;
    }

    private void ChangeParent(Progress progress)
    {
        // Reports below 100 percent are ignored, so partial progress leaves the parent unchanged.
        if(progress.Percentage >= 100)
        {
            gameObject.transform.SetParent(_targetObject.transform);

            m_progress = new Progress(0, 1, 1);
            if (ActionEvent != null)
            {
                ActionEvent(m_progress);
            }
        }
    }

}
