using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class DecorationContainerView : MonoBehaviour
{
    [SerializeField] private GameObject _container;

    private GameObject[] m_gameObjects;
    private IDecoration[] m_decorations;

    /// <summary>
    /// Collects the decorations under the container (where CloneDrag puts them) and their world
    /// positions, then stores them on the current horse and saves. Public, so the braiding scene,
    /// which has no context, calls it from its own events.
    /// </summary>
    public void SaveContainer()
    {
        m_gameObjects = new GameObject[_container.transform.childCount];
        m_decorations = new IDecoration[m_gameObjects.Length];

        for(int i = 0; i < m_gameObjects.Length; i++)
        {
            m_gameObjects[i] = _container.transform.GetChild(i).gameObject;
            m_decorations[i] = new Decoration();
            m_decorations[i].SetPosition(m_gameObjects[i].transform.position);
        }

        // The array replaces whatever decorations the horse held before.
        Persistance.GetCurrentHorse().SetItems(m_decorations);
        Persistance.GetCurrentHorse().SaveHorse();
    }
}
