using System.IO;
using System.Xml.Serialization;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Reads and writes data as XML with XmlSerializer.
	/// </summary>
	public class XmlWrapper : IWrapper
	{
		public T Read<T>(Stream stream)
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
		}

		public void Write<T>(Stream stream, T data)
		{
			new XmlSerializer(typeof(T)).Serialize(stream, data);
		}
	}
}
