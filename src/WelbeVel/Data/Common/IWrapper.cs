using System.IO;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// The serializer for one DataType.
	/// </summary>
	public interface IWrapper
	{
		T Read<T>(Stream stream);
		void Write<T>(Stream stream, T data);
	}
}
