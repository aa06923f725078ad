using System;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Gives the wrapper for a data type.
	/// </summary>
	public class DataFactory
	{
		public DataFactory()
		{
		}

		public IWrapper GetWrapper(DataType type)
		{
			switch (type)
			{
				case DataType.Xml:
					return new XmlWrapper();
			}
			throw new ArgumentOutOfRangeException("type");
		}
	}
}
