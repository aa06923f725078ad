using System;
using System.Collections;
using UnityEngine;

namespace WelbeVel.Data.UnityCommon
{
	/// <summary>
	/// Works out the readable path of a file under StreamingAssets and reports it through OnResult,
	/// on the next frame through a coroutine on the host when useCoroutine is set, else at once.
	/// </summary>
	public class ConvertStreamAssetsPath
	{
		readonly string _fileNameWithExtension;
		readonly MonoBehaviour _coroutineHost;
		readonly bool _useCoroutine;

		public event EventHandler<ResultArgs> OnResult;

		public ConvertStreamAssetsPath(string fileNameWithExtension, string fileNameWithoutExtension, MonoBehaviour coroutineHost, bool useCoroutine)
		{
			_fileNameWithExtension = fileNameWithExtension;
			_coroutineHost = coroutineHost;
			_useCoroutine = useCoroutine;
		}

		public void GeneratePath()
		{
			// In the editor and on standalone players the file is readable where it lies.
			string path = Application.dataPath + "/StreamingAssets/" + _fileNameWithExtension;

			if (_useCoroutine)
			{
				_coroutineHost.StartCoroutine(RaiseNextFrame(path));
			}
			else
			{
				Raise(path);
			}
		}

		IEnumerator RaiseNextFrame(string path)
		{
			yield return null;
			Raise(path);
		}

		void Raise(string path)
		{
			var handler = OnResult;
			if (handler != null)
			{
				handler(this, new ResultArgs(path));
			}
		}
	}
}
