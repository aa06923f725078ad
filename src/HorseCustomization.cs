/*
 * A MonoBehaviour with an editor-assigned DatabaseContainer that calls LoadDatabase once from
 * Start; that method's body is empty.
 */
using UnityEngine;

// Database
using WelbeVel.Data.Entities;

public class HorseCustomization : MonoBehaviour
{
    // Editor

    public DatabaseContainer _container;

    // Private

    Database m_database;

    // Monobehaviour

    void Start()
    {
        LoadDatabase();
    }

    // Private

    void LoadDatabase()
    {
        
    }
}
