/*
 * A MonoBehaviour whose Awake is empty, so attaching it does nothing.
 */
using UnityEngine;

public class IncrementingVersion: MonoBehaviour
{   
    public void Awake()  { }
}
