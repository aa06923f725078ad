/*
 * The data formats DataFactory can wrap; Xml is the only one.
 */
namespace WelbeVel.Data.Common
{
	public enum DataType
	{
		Xml
	}
}
