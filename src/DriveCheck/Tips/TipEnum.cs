/*
 * Enumerates three tip levels in the order red, yellow, green.
 */
using AlbeLix.Enums;
using DriveCheck.Tips;

namespace DriveCheck.Tips
{
	public enum TipEnum
	{
		red,
		yellow,
		green
	};
}
