/*
 * Kinds of annotation entry, serialized by data contract as the lowercase EnumMember strings, so
 * changing those strings stops stored values from reading back.
 */
using System.Runtime.Serialization;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
	[DataContract(Name = "AnnotEntryType", Namespace = "http://geap/serial/v03")]
	public enum AnnotEntryType
	{
		[EnumMember(Value = "unknown")]
		Unknown = 0,
		[EnumMember(Value = "datatable")]
		DataTable = 1,
		[EnumMember(Value = "bgx")]
		BGX = 2,
		[EnumMember(Value = "rpkg")]
		RPackage = 3
	}
}
