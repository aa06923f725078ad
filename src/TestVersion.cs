/*
 * Keeps a four-part version number in PlayerPrefs and lets the user raise any part through IMGUI
 * buttons. Start reads the stored parts, which default to 0, and builds the Version from them.
 * OnGUI then draws the current version and the mode, followed by the buttons, on every GUI event.
 * Each Add method calls either the automatic or the plain increment, depending on the _automatic
 * flag, and then StoreVersion writes all four parts back.
 */
using UnityEngine;
using Version = Test.Version;

public class TestVersion : MonoBehaviour
{
    /// <summary>
    /// Read in OnGUI. It is set in Start, which Unity runs before this component's first OnGUI.
    /// </summary>
    private Version _version;
    /// <summary>
    /// These four fields copy _version's parts, and StoreVersion refreshes them. Only PlayerPrefs
    /// outlives the session.
    /// </summary>
    private int _major;
    private int _minor;
    private int _release;
    private int _build;

    /// <summary>
    /// This mode is not persisted, so it starts false on every run.
    /// </summary>
    private bool _automatic;

    private void Start()
    {
        _major = PlayerPrefs.GetInt("Version_Major", 0);
        _minor = PlayerPrefs.GetInt("Version_Minor", 0);
        _release = PlayerPrefs.GetInt("Version_Release", 0);
        _build = PlayerPrefs.GetInt("Version_Build", 0);
        
        _version = new Version(_major, _minor, _release, _build);
    }

    /// <summary>
    /// Unity can call this several times a frame, for layout and repaint. A GUILayout.Button
    /// returns true only on the event of the click itself.
    /// </summary>
    private void OnGUI()
    {
        DrawText();
        DrawButtons();
    }

    private void DrawButtons()
    {
        if (GUILayout.Button("Switch Automatic")) 
            SwitchAutomatic();
        
        GUILayout.BeginHorizontal();
        {
            if (GUILayout.Button("Add Major")) 
                AddMajor();
                
            if (GUILayout.Button("Add Minor")) 
                AddMinor();
                
            if (GUILayout.Button("Add Release")) 
                AddRelease();
                
            if (GUILayout.Button("Add Build")) 
                AddBuild();
        }
        GUILayout.EndHorizontal();
    }

    private void DrawText()
    {
        GUILayout.Label("Version : " + _version);
        
        GUILayout.Label("Automatic : " + _automatic);
    }

    private void SwitchAutomatic()
    {
        _automatic = !_automatic;
    }

    private void AddMajor()
    {
        if (_automatic)
        {
            _version.AutomaticIncrementMajor();
        }
        // The automatic increment cannot change the private _automatic flag, so exactly one of the
        // two branches runs.
        if(!_automatic)
            _version.IncrementMajor();
     
        // Every part is read back and stored, as an automatic increment resets the lower ones.
        // PlayerPrefs writes reach disk on PlayerPrefs.Save or on application quit.
        StoreVersion();
    }

    private void AddMinor()
    {
        if (_automatic)
        {
            _version.AutomaticIncrementMinor();
        }
        if(!_automatic)
            _version.IncrementMinor();
        
        StoreVersion();
    }

    private void AddRelease()
    {
        if (_automatic)
        {
            _version.AutomaticIncrementRelease();
        }
        if(!_automatic)
            _version.IncrementRelease();
        
        StoreVersion();
    }

    private void AddBuild()
    {
        if (_automatic)
        {
            _version.AutomaticIncrementBuild();
        }
        if(!_automatic)
            _version.IncrementBuild();
        
        StoreVersion();
    }

    private void StoreVersion()
    {
        _major = _version.Major;
        _minor = _version.Minor;
        _release = _version.Release;
        _build = _version.Build;
        PlayerPrefs.SetInt("Version_Major", _major);
        PlayerPrefs.SetInt("Version_Minor", _minor);
        PlayerPrefs.SetInt("Version_Release", _release);
        PlayerPrefs.SetInt("Version_Build", _build);
    }
}
