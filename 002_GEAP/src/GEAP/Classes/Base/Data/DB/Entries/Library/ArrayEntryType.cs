/*
 * Kinds of array entry; Unknown comes first, so it is the default value zero.
 */
namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
	public enum ArrayEntryType
	{
		Unknown,
		Series,
		Sample,
		Platform,
		CustomTable

	}
}
