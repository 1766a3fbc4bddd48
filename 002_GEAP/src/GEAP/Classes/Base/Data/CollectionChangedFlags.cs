/*
 * Bit flags for kinds of collection change, which combine with bitwise OR; None is zero.
 */
using System;

namespace GEAP.Classes.Base.Data
{
	[Flags]
	public enum CollectionChangedFlags
	{
		None = 0,
		Add = 1 << 0,
		Insert = 1 << 1,
		Sort = 1 << 3,
		Replace = 1 << 4,
		Remove = 1 << 5,
		Clear = 1 << 6
	}
}
