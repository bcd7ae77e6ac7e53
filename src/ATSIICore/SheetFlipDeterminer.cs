using ATSIICore.Jobs;
using ATSIICore.Util;
using PressInterface;

namespace ATSIICore
{
    /// <summary>
    /// Determines whether the sheet side written to an output file was turned over to be scanned, in which case
    /// the zones (and the X positions of the patches) run in the reverse order of the press zones.
    /// Only the back side of a perfected sheet is turned over; the press tool INI file may override the
    /// system default (see FlipZonesOnPerfectingDefaultSetting), and a reverse perfecting press turns the
    /// sheet the other way round, so its back side reads the opposite way.
    /// </summary>
    public class SheetFlipDeterminer
    {
        private readonly EColorbarLocation _colorbarLocation;
        private readonly EPressType _pressType;
        private readonly bool _bIsSheetFront;
        private readonly bool _bFlipZonesOnPerfecting;

        public SheetFlipDeterminer(EColorbarLocation colorbarLocation, EPressType pressType, bool bIsSheetFront,
            bool bFlipOnPerfectingDefaultSetting, PressToolOptionsFromIniFile pressToolOptionsFromINIFile)
        {
            _colorbarLocation = colorbarLocation;
            _pressType = pressType;
            _bIsSheetFront = bIsSheetFront;
            // The INI override is read once here. Without press tool options, the system default
            // applies.
            _bFlipZonesOnPerfecting = pressToolOptionsFromINIFile != null
                ? pressToolOptionsFromINIFile.GetFlipZonesOnPerfecting(bFlipOnPerfectingDefaultSetting)
                : bFlipOnPerfectingDefaultSetting;
        }

        /// <summary>
        /// Constructor for mocking in tests
        /// </summary>
        protected SheetFlipDeterminer()
        {
        }

        /// <summary>
        /// Default of the flip setting: the sheet is turned over on the scanning table to measure its back side,
        /// except on Capricorn (inline) and Belrero systems, which deliver the zones of both sides in press order.
        /// </summary>
        public static bool FlipZonesOnPerfectingDefaultSetting(bool isCapricorn, bool isBelrero)
        {
            // For example, on a Capricorn system this returns false, so the back side is not
            // treated as turned over.
            return !isCapricorn && !isBelrero;
        }

        /// <summary>
        /// True when the side has been turned over to be scanned, i.e. its X positions run from the other edge
        /// </summary>
        public virtual bool HasSheetBeenFlippedToScan()
        {
            // A front side, or an invalid colorbar location, never counts as flipped, whatever the
            // press type.
            if (_bIsSheetFront || _colorbarLocation == EColorbarLocation.COLORBAR_INVALID)
            {
                return false;
            }

            switch (_pressType)
            {
                case EPressType.PRESS_PERFECTING:
                // Super perfecting is treated exactly like perfecting.
                case EPressType.PRESS_SUPER_PERFECTING:
                    return _bFlipZonesOnPerfecting;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    // The setting is inverted: with the default of true, the back side of a
                    // reverse perfecting press reads in press order.
                    return !_bFlipZonesOnPerfecting;
                default:
                    // No other press type turns the sheet.
                    return false;
            }
        }
    }
}
