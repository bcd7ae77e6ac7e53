/*
 * Builds a SheetFlipDeterminer, deriving its default flip-zones-on-perfecting setting from the two
 * press flags; Create is virtual so a subclass can return a different determiner.
 */
using ATSIICore.Jobs;
using ATSIICore.Util;

namespace ATSIICore
{
	public class SheetFlipDeterminerFactory
	{
		public virtual SheetFlipDeterminer Create(EColorbarLocation loc, 	
			PressInterface.EPressType pressType, 
			bool bIsSheetFront,
			PressToolOptionsFromIniFile pressToolOptionsFromINIFile,
			bool isBelrero,
            bool isCapricorn)
		{
			//Determines perfecting flip logic based on Press OEM
			return new SheetFlipDeterminer(loc, pressType, bIsSheetFront, 
                SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting(isCapricorn, isBelrero), pressToolOptionsFromINIFile);
		}
	}
}
