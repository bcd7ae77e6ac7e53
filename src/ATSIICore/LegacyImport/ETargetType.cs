/*
 * Kinds of target handled by legacy import, from ink to gray balance.
 */
namespace ATSIICore.LegacyImport
{
	public enum ETargetType
	{
		INK,
		PAPER,
		TWO_COLOR_OVERPRINT,
		THREE_COLOR_OVERPRINT,
		GRAY_BALANCE
	}
}
