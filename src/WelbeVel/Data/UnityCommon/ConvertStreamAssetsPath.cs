using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Data.UnityCommon
{
	/// <summary>
	/// Works out the readable path of a file under StreamingAssets and reports it through OnResult,
	/// on the next frame through a coroutine on the host when useCoroutine is set, else at once.
	/// A file is converted once per run: a later converter for the same file reports nothing, which
	/// ends DatabaseContainer's OnResult → SetDataType → GeneratePath round.
	/// </summary>
	public class ConvertStreamAssetsPath
	{
		static readonly HashSet<string> _converted = new HashSet<string>();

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
			if (!_converted.Add(_fileNameWithExtension))
			{
				return;
			}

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
