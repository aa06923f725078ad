using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class holds a array of horse names, and pulls a random name from that array.
/// It holds a list of the last used names, and tries to give new ones.
/// It is also possible to set the maxRetries. 
/// If no unused name is found within the retries, a name that was used before is returned.
/// </summary>
public class NameGenerator : INameGenerator
{
    private const int DEFAULT_RETRIES = 10;

    private readonly string[] _names;
    private readonly int _max;
    private int _maxRetries;
    private bool _searching;
    /// <summary>
    /// Static, so all generators share the history, and it only grows, never trimmed.
    /// </summary>
    private static List<string> _lastUsedNames = new List<string>();

    public NameGenerator(string[] names)
    {
        this._names = names;
        this._max = this._names.Length;
        this._maxRetries = DEFAULT_RETRIES;
    }

    public void SetMaxRetries(int retries)
    {
        _maxRetries = retries;
    }

    public string ReturnRandomName()
    {
        // This first pick is always replaced inside the loop.
        string returnValue = GetName();
        int retries = 0;

        _searching = true;
        while (_searching)
        {
            returnValue = GetName();
            retries++;

            // The loop makes at most _maxRetries + 1 picks; the last pick is returned even if it
            // was used before.
            if (retries > _maxRetries || !ContainsName(returnValue)) 
            {
                _searching = false;
            }
        }

        _lastUsedNames.Add(returnValue);

        return returnValue;
    }

    private string GetName()
    {
        return _names[RandomNumber()];
    }

    private int RandomNumber()
    {
        // The int overload excludes the maximum, so the result is a valid index; an empty names
        // array gives 0 and indexing throws.
        return Random.Range(0, _max);
    }

    private bool ContainsName(string name)
    {
        foreach (string nameString in _lastUsedNames)
        {
            if (nameString.Equals(name))
            {
                return true;
            }
        }

        return false;
    }
}
