/*
 * Reports full Progress to ActionEvent listeners whenever a 2D trigger contact begins, while
 * ActiveState is on, with an object whose tag exactly equals _targetTag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

public class CollisionAction : EventAction
{
    public string _targetTag;
    private Progress m_progress;
    private bool m_activeState = true;

    public override event Action<Progress> ActionEvent;
    public override bool ActiveState { get { return m_activeState; } set { m_activeState = value; } }
    public override bool IsComplete { get { return m_progress.Percentage >= 100; } }

    /// <summary>
    /// Unity calls this only when one of the two colliders is a trigger and at least one object has
    /// a Rigidbody2D.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("Active State: " + ActiveState);
        if (!ActiveState)
        {
            return;
        }

        Debug.Log("Game object: " + col.gameObject);
        Debug.Log("Tag: " + col.gameObject.tag);

        // Each new matching contact reports again, as nothing here turns ActiveState off.
        if (col.gameObject.tag == _targetTag)
        {
            Debug.Log("Success");

            // Passes Progress(0, 1, 1): a value of 1, that is 100 percent.
            m_progress = new Progress(0, 1, 1);
            if (ActionEvent != null)
            {
                ActionEvent(m_progress);
            }
        }
    }
}
