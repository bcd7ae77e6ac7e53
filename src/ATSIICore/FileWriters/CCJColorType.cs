/*
 * Color roles for file writers, from the process primaries through gray balance tones to the
 * substrate.
 */
namespace ATSIICore.FileWriters
{
	public enum CCJColorType
	{
		Cyan,
		Magenta,
		Yellow,
		Black,
		OtherPrimary,
		Spot,
		Overprint,
		GrayBalanceHighlight,
		GrayBalanceMidTone,
		GrayBalanceShadow,
		GrayBalanceSolid,
		Substrate
	}
}
