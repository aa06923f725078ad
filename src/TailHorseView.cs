/*
 * On a stable signal it waits for the next fixed update, then moves its object to the end of its
 * sibling order.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class TailHorseView : View
{
    public void SetAsLastSibling(BaseHorse horse)
    {
        StartCoroutine(Wait());
    }

    public IEnumerator Wait()
    {
        yield return new WaitForFixedUpdate();
        gameObject.transform.SetAsLastSibling();
    }
    
}
