using System.IO;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Reads and writes a file through the wrapper of its data type.
	/// </summary>
	public class DataModifiable : IModifiable
	{
		readonly IWrapper _wrapper;

		public DataModifiable(IWrapper wrapper)
		{
			_wrapper = wrapper;
		}

		public T Read<T>(string path)
		{
			using (var stream = File.OpenRead(path))
			{
				return _wrapper.Read<T>(stream);
			}
		}

		/// <summary>
		/// With append false the file is replaced.
		/// </summary>
		public void Write<T>(string path, T data, bool append)
		{
			using (var stream = new FileStream(path, append ? FileMode.Append : FileMode.Create))
			{
				_wrapper.Write(stream, data);
			}
		}
	}
}
