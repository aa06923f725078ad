using System;
using System.Collections.Generic;
using SimpleSpritePacker;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Data.Images.SpritePacker;
using WelbeVel.Data.UnityCommon;

/// <summary>
/// Holds the content database for the game and the sprite atlases, and loads or saves the database
/// file under StreamingAssets through a wrapper chosen by data type.
/// </summary>
public class DatabaseContainer : ScriptableObject
{
    /// <summary>
    /// the atlassen
    /// </summary>
    [SerializeField, Header("Atlassen")]
    SPInstance[] Atlassen;

	/// <summary>
	/// The prefab with the MonoBehaviour attached as component.
	/// </summary>
	[Header("Can be any MonoBehaviour, it's just used for the IEnumerator coroutine functionality!")]
	[SerializeField] private GameObject _prefab;

	/// <summary>
	/// The database.
	/// </summary>
	[SerializeField] private Database _database;

	/// <summary>
	/// The modifyer.
	/// </summary>
	private IModifiable _modifiable;

	/// <summary>
	/// The wrapper.
	/// </summary>
	private IWrapper _wrapper;

	/// <summary>
	/// The data factory.
	/// </summary>
	private DataFactory _dataFactory;

	/// <summary>
	/// The type of the data.
	/// </summary>
	private DataType _dataType;

	/// <summary>
	/// The path.
	/// </summary>
	private string _path;

	/// <summary>
	/// The convert path.
	/// </summary>
	private ConvertStreamAssetsPath _convertPath;

	/// <summary>
	/// The name of the file name with extention.
	/// </summary>
	private string _fileNameWithExtention = "Database.xml";

	/// <summary>
	/// The name of the file name without extention.
	/// </summary>
	private string _fileNameWithoutExtention = "Database";

	/// <summary>
	/// The mono behaviour.
	/// </summary>
	private MonoBehaviour _monoBehaviour;

    /// <summary>
    /// when the database recieves this event get fired.
    /// </summary>
    public event Action<Database> OnRecievedDatabase;

    #region default
    /// <summary>
    /// Test if the read work.
    /// </summary>
    [ContextMenu("Test Read")]
	public void TestRead()
	{
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";

		// Setting the data type rebuilds the wrapper and modifier that ReadDatabase needs, and the
		// path converter for the names above, so it must come after them and before the read.
		SetDataType(DataType.Xml);

	    // The path is built from Application.dataPath, so this reads the copy inside the project
	    // folder rather than the path resolved for the device.
	    SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		_database = ReadDatabase(_path);
	}

	/// <summary>
	/// Test if the write work.
	/// </summary>
	[ContextMenu("Test Write")]
	public void TestWrite()
	{
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";

		SetDataType(DataType.Xml);

        SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		WriteDatabase(_path, _database);
	}

	/// <summary>
	/// Read the specified dataType, fileName and extention. Be default read the database.
	/// </summary>
	/// <returns>The read.</returns>
	public Database Read()
	{
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";

		SetDataType(DataType.Xml);

        SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		// Only an empty path is caught here; a null path passes this check and goes on to
		// ReadDatabase.
		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}

		// The result is also stored in _database, so it becomes the cached database.
		return ReadDatabase(_path);
	}
    /// <summary>
    /// Check if the database is saved locally.
    /// </summary>
    /// <returns><c>true</c>, if database cached was ised, <c>false</c> otherwise.</returns>
    public bool IsDatabaseCached()
    {
        // True once any read has stored a database, or when one is assigned in the inspector.
        return _database != null;
    }
    /// <summary>
    /// Gets the cached database. Will throw if isnull. 
    /// </summary>
    /// <returns>The cached database.</returns>
    public Database GetCachedDatabase()
    {
        if (_database == null)
        {
            throw new NullReferenceException("_database");
        }

        return _database;
    }

    /// <summary>
    /// Gets the atlassen.
    /// </summary>
    /// <returns>The atlassen.</returns>
    public IAtlasInfo[] GetAtlassen()
    {
        // One wrapper per serialized atlas, in the same order; an empty Atlassen array gives an
        // empty result.
        var atlassen = new IAtlasInfo[Atlassen.Length];

        for (int i = 0; i < Atlassen.Length; i++)
        {
            atlassen[i] = new SpritePackerAtlasInfo(Atlassen[i]);
        }

        return atlassen;
    }
    #endregion
    /// <summary>
    /// Read the specified dataType, fileName and extention and store in localy homeDirectory.
    /// </summary>
    /// <returns>The read.</returns>
    public Database Read(DataType dataType, string fileName, string extention)
	{
		if (fileName == string.Empty)
		{
			throw new ArgumentNullException("fileName");
		}

		if (extention == string.Empty)
		{
			throw new ArgumentNullException("extention");
		}

		_fileNameWithExtention = fileName + extention;
		_fileNameWithoutExtention = fileName;

		SetDataType(dataType);

		SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}

		return ReadDatabase(_path);
	}
	#region default
	/// <summary>
	/// Write the database to homeDirectory using a previously set path from a ConvertPath
	/// </summary>
	/// <param name="database">Database.</param>
	public void Write(Database database)
	{
		// Relies on a path set earlier by SetPath, a read, or the path conversion callback; the
		// data type is left as it is.
		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}

		if (database == null)
		{
			throw new NullReferenceException("database");
		}

		WriteDatabase(_path, database);
	}
	#endregion
	/// <summary>
	/// Write te specified database and dataType to homeDirectory using a previously set path from ConvertPath
	/// </summary>
	/// <param name="database">Database.</param>
	/// <param name="dataType">Data type.</param>
	public void Write(Database database, DataType dataType)
	{
		// Changing the data type starts a new path conversion, whose callback can later replace
		// _path and read the file again.
		SetDataType(dataType);

		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}

		if (database == null)
		{
			throw new NullReferenceException("database");
		}

		WriteDatabase(_path, database);
	}

	/// <summary>
	/// Sets the file name with extention.
	/// </summary>
	/// <param name="fileNameWithExtention">File name with extention.</param>
	public void SetFileNameWithExtention(string fileNameWithExtention)
	{
		_fileNameWithExtention = fileNameWithExtention;
	}

	/// <summary>
	/// Sets the name of the file name without extention.
	/// </summary>
	/// <param name="fileNameWithoutExtention">File name without extention.</param>
	public void SetFileNameWithoutExtention(string fileNameWithoutExtention)
	{
		_fileNameWithoutExtention = fileNameWithoutExtention;
	}

	/// <summary>
	/// Sets the path.
	/// </summary>
	/// <param name="path">Path.</param>
	public void SetPath(string path)
	{
		_path = path;
	}

	/// <summary>
	/// Sets the type of the data.
	/// </summary>
	/// <param name="dataType">Data type.</param>
	public void SetDataType(DataType dataType)
	{
		_dataType = dataType;

		// Every change of data type recreates the factory, wrapper, modifier and path converter;
		// the prefab instance is spawned once.
		Instantiation();
	}

    /// <summary>
    /// Instantiations the default components.
    /// </summary>
    public void Instantiation()
	{
		// The factory must exist before SwitchDataType, which throws when it is null.
		_dataFactory = new DataFactory();
		_wrapper = SwitchDataType(_dataType);
		_modifiable = new DataModifiable(_wrapper);

		// The prefab needs an EmptyMonoBehaviour component, or _monoBehaviour ends up null and the
		// converter gets nothing to run its coroutine on. One instance serves every conversion.
		if (_monoBehaviour == null)
		{
			var instance = Instantiate(_prefab);
			_monoBehaviour = instance.GetComponent<EmptyMonoBehaviour>();
		}
		_convertPath = new ConvertStreamAssetsPath(_fileNameWithExtention, _fileNameWithoutExtention, _monoBehaviour, true);
       
		// The handler is detached in OnDisable; a converter built by an earlier call to this
		// method keeps its handler attached.
		_convertPath.OnResult += OnResult;
		// The result arrives through OnResult, which may run after this method has already
		// returned.
		_convertPath.GeneratePath();
	}

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        if (_convertPath != null )
        {
            _convertPath.OnResult -= OnResult;
        }
    }

    /// <summary>
    /// Switchs the type of the data.
    /// </summary>
    /// <param name="dataType">Data type.</param>
    IWrapper SwitchDataType(DataType dataType)
	{
		if (_dataFactory == null)
		{
			throw new NullReferenceException("datafactory");
		}

		return _dataFactory.GetWrapper(dataType);
	}

	/// <summary>
	/// Raises the result event.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="resultArgs">Result arguments.</param>
	void OnResult(object sender, ResultArgs resultArgs)
	{
		if (resultArgs == null)
		{
			throw new ArgumentNullException("resultArgs");
		}

	    // The converted path replaces any path set before, so later calls to Write save to this
	    // location.
	    _path = resultArgs.Result;
        OnMobile(resultArgs.Result);

	}

    /// <summary>
    /// Raises the mobile event.
    /// </summary>
    /// <param name="path">Path.</param>
    void OnMobile(string path)
    {
        // Reads from the converted path passed in, with the wrapper and modifier of the data type
        // that started the conversion.
        var database = ReadDatabase(path);

        // ReadDatabase throws on a null result, so this check never fails; listeners only hear
        // about a successful read.
        if (database != null)
        {
            RecievedDatabase(database);
        }


    }

    /// <summary>
    /// Recieveds the database.
    /// </summary>
    /// <returns>The database.</returns>
    /// <param name="database">Database.</param>
    void RecievedDatabase(Database database)
    {
        // The handler is copied to a local first so a listener unsubscribing at the same moment
        // cannot null it between the check and the call.
        var del = OnRecievedDatabase;
        if (del != null)
        {
            del(database);
        }
    }

    /// <summary>
    /// Reads the database.
    /// </summary>
    /// <returns>The database.</returns>
    Database ReadDatabase(string path)
	{
		if (_modifiable == null)
		{
			throw new NullReferenceException("repository");
		}

		if (path == string.Empty)
		{
			throw new ArgumentNullException("path");
		}

		// The read result replaces the cached database before it is checked, so a null read also
		// clears the cache before the exception.
		_database = _modifiable.Read<Database>(path);

		if (_database == null)
		{
			throw new NullReferenceException("database");
		}

		return _database;

	}

	/// <summary>
	/// Writes the database.
	/// </summary>
	/// <returns>The database.</returns>
	/// <param name="path">Path.</param>
	/// <param name="database">Database.</param>
	void WriteDatabase(string path, Database database)
	{
		if (_modifiable == null)
		{
			throw new NullReferenceException("repository");
		}

		if (database == null)
		{
			throw new NullReferenceException("database");
		}

		if (path == string.Empty)
		{
			throw new ArgumentNullException("path");
		}

		// The false flag is passed straight to the modifier; what it controls is decided there.
		_modifiable.Write(path, database, false);
	}

	/// <summary>
	/// Checks for file at location.
	/// </summary>
	/// <returns><c>true</c>, if for file at location was checked, <c>false</c> otherwise.</returns>
	/// <param name="location">Location.</param>
	/// <param name="fileNameWithExtention">File name with extention.</param>
	bool CheckForFileAtLocation(string location, string fileNameWithExtention)
	{
		return false;
	}

	/// <summary>
	/// Creates the empty database file.
	/// </summary>
	void CreateEmptyDatabaseFile()
	{
        WriteDatabase(_path, _database);
	}
}
