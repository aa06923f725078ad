/*
 * IDs at or past the array length fall back to the first mane: with three manes, ID 5 gives
 * manes[0].
 */
using UnityEngine;

public class ManeContainer : MonoBehaviour
{
    public GameObject[] manes;

    public GameObject GetMane(int ID)
    {
        if(ID >= manes.Length)
        {
            return manes[0];
        }

        return manes[ID];
    }
}
