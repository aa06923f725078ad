using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class DecorationContainerView : MonoBehaviour
{
    [SerializeField] private GameObject _container;

    private GameObject[] m_gameObjects;
    private IDecoration[] m_decorations;

    /// <summary>
    /// Collects child decorations and their world positions, then stores them on the current horse.
    /// </summary>
    internal void SaveContainer()
    {
        m_gameObjects = GetComponentsInChildren<GameObject>();
        m_decorations = GetComponentsInChildren<IDecoration>();

        for(int i = 0; i > m_gameObjects.Length; i++)
        {
            m_decorations[i] = m_gameObjects[i].GetComponent<IDecoration>();
            m_decorations[i].SetPosition(m_gameObjects[i].transform.position);
        }

        // The array from GetComponentsInChildren replaces whatever decorations the horse held
        // before.
        Persistance.GetCurrentHorse().SetItems(m_decorations);
    }
}
