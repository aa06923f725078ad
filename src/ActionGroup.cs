using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

/// <summary>
/// A Class that wraps actions that can be layered on top of each other
/// </summary>
public class ActionGroup : EventAction
{
    //Event for when action was completed
    public override event Action<Progress> ActionEvent;

    public EventAction[] _actionList;

    private Progress m_progress;

    private bool m_isActive = true;

    public override bool ActiveState
    {
        get
        {
            return m_isActive;
        }
        set
        {
            m_isActive = value;
        }
    }

    public override bool IsComplete
    {
        get
        {
            // Before any progress was submitted the percentage is NaN (0 of 0..0), so the group is not complete.
            return m_progress.Percentage >= 100;
        }
    }

    void OnEnable()
    {
        //Subscribe to events
        foreach (var item in _actionList)
        {
            // Every item must be set; a null entry throws here.
            item.ActionEvent += SubmitProgress;
        }
    }

    void OnDisable()
    {
        //Unsubscribe to events
        foreach (var item in _actionList)
        {
            item.ActionEvent -= SubmitProgress;
        }
    }

    void SubmitProgress(Progress progress)
    {
        //Check if not valid
        if (!ActiveState) return;

        var currentProgress = 0;

        foreach (var item in _actionList)
        {
            if (item.IsComplete) currentProgress++;
        }

        // With 2 of 4 items done, the progress covers 0 to 4 at 2.
        m_progress = new Progress(0, _actionList.Length, currentProgress);

        //Invoke action
        if (ActionEvent != null) ActionEvent(m_progress);
    }
}
