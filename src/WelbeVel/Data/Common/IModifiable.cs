namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Reads and writes a data file.
	/// </summary>
	public interface IModifiable
	{
		T Read<T>(string path);
		void Write<T>(string path, T data, bool append);
	}
}
