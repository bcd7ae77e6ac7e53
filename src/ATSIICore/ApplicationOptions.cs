/*
 * Keeps the running application's edition as static state and derives ink-well limits from it.
 * SetApplicationMode overwrites all five settings at once. The static constructor seeds density
 * mode and ColorBar with the Belrero, G7/ISO and barcode flags off, so queries made before
 * start-up see that setup. The limit methods branch on the Belrero flag, then on whether the type
 * is Capricorn, then on density or G7/ISO mode. Each leaf helper maps a press type to a count.
 */
using PressInterface;
using AlraLio.Utility.Application;

namespace ATSIICore
{
    public class ApplicationOptions
    {
        static EApplicationMode _sApplicationMode;
        static bool _sIsBelrero;
        static EApplicationType _sApplicationType;
        static bool _sG7ISOEnabled;
        static bool _barcodeEnabled;

        static ApplicationOptions() // Better to default to the cheapest application
        {
            SetApplicationMode(EApplicationMode.DENSITY_MODE, false, EApplicationType.ColorBar, false, false);
        }

        /// <summary>
        /// Replaces every setting, so a caller must pass all five values even when changing only
        /// one.
        /// </summary>
        public static void SetApplicationMode(EApplicationMode mode, bool bIsBelrero, EApplicationType applicationType, bool g7ISOEnabled, bool barcodeEnabled)
        {
            _sApplicationMode = mode;
            _sIsBelrero = bIsBelrero;
            _sApplicationType = applicationType;
            _sG7ISOEnabled = g7ISOEnabled;
            _barcodeEnabled = barcodeEnabled;
        }

        public static EApplicationType ApplicationType
        {
            get { return _sApplicationType; }
        }

        /// <summary>
        /// True only for DENSITY_MODE; any other mode, including PROFILE_ICC, counts as not
        /// density-only.
        /// </summary>
        public static bool IsDensityOnly()
        {
            if (_sApplicationMode == EApplicationMode.DENSITY_MODE)
                return true;

            return false;
        }

        public static bool IsCapricorn()
        {
            return (_sApplicationType == EApplicationType.Capricorn);
        }

        public static bool IsZoneControl()
        {
            return (_sApplicationType == EApplicationType.ZoneControl);
        }

        public static bool IsBelrero()
        {
            return _sIsBelrero;
        }

        /// <summary>
        /// Profiling is reported as enabled exactly when the mode is PROFILE_ICC.
        /// </summary>
        public static bool IsProfilingEnabled()
        {
            return IsProfilingAUIEnable();
        }

        public static bool IsProfilingAUIEnable()
        {
            if (_sApplicationMode == EApplicationMode.PROFILE_ICC)
                return true;

            return false;
        }

        /// <summary>
        /// Per-side limit for perfecting presses. Capricorn yields 6 whatever the mode or G7/ISO
        /// flag. For other types the result is 6 under Belrero in density mode, 8 outside Belrero
        /// in density mode, and 16 in any other mode. Example: non-Belrero ColorBar in profiling
        /// mode gives 16.
        /// </summary>
        public static int MaximumInkWellsPerSideForPerfecting()
        {
            if (IsBelrero())
            {
                if (IsCapricorn())
                {
                    if (IsDensityOnly())
                        return 6;
                    else if (IsG7ISOEnabled())
                        return 6;
                    else
                        return 6;
                }
                else
                {
                    if (IsDensityOnly())
                        return 6;
                    else
                        return 16;
                }
            }
            else
            {
                if (IsCapricorn())
                {
                    if (IsG7ISOEnabled())
                        return 6;
                    else
                        return 6;
                }
                else
                {
                    if (IsDensityOnly())
                        return 8;
                    else
                        return 16;
                }
            }
        }

        /// <summary>
        /// Chooses one of eight lookup helpers. Belrero Capricorn splits on density mode and then
        /// on G7/ISO. Non-Belrero Capricorn ignores density mode and splits only on G7/ISO. Other
        /// types split only on density mode. Example: non-Belrero ColorBar in density mode with
        /// PRESS_SUPER_PERFECTING reaches the 8/16 table and returns 16.
        /// </summary>
        public static int MaximumNumberOfSupportedInkwells(EPressType pressType)
        {
            if (IsBelrero())
            {
                if (IsCapricorn())
                {
                    if (IsDensityOnly())
                    {
                        return GetNumberSupporedInkwellsPDCLE(pressType);
                    }
                    else
                    {
                        if (IsG7ISOEnabled())
                        {
                            return GetNumberSupporedInkwellsPDCSEG7(pressType);
                        }
                        else
                        {
                            return GetNumberSupporedInkwellsPDCSE(pressType);
                        }
                    }
                }
                else
                {
                    if (IsDensityOnly())
                    {
                        return GetNumberSupporedInkwellsPDCLiteII(pressType);
                    }
                    else
                    {
                        return GetNumberSupporedInkwellsPDCSII(pressType);
                    }
                }
            }
            else
            {
                if (IsCapricorn())
                {
                    if (IsG7ISOEnabled())
                    {
                        return GetNumberSupporedInkwellsEasyTraxG7(pressType);
                    }
                    else
                    {
                        return GetNumberSupporedInkwellsEasyTrax(pressType);
                    }
                }
                else
                {
                    if (IsDensityOnly())
                    {
                        return GetNumberSupporedInkwellsIntelliTraxDensity(pressType);
                    }
                    else
                    {
                        return GetNumberSupporedInkwellsIntelliTraxSpectral(pressType);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 16 for straight and both perfecting kinds and 32 for super perfecting. Any press
        /// type not listed returns 0.
        /// </summary>
        private static int GetNumberSupporedInkwellsIntelliTraxSpectral(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return 16;
                case EPressType.PRESS_PERFECTING:
                    return 16;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return 16;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return 32;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Density-mode table: 8 for straight or perfecting presses, 16 for super perfecting, 0 for
        /// unlisted types.
        /// </summary>
        private static int GetNumberSupporedInkwellsIntelliTraxDensity(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return 8;
                case EPressType.PRESS_PERFECTING:
                    return 8;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return 8;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return 16;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns 6 for straight and perfecting presses and 12 for super perfecting, or 0 for
        /// unlisted types.
        /// </summary>
        private static int GetNumberSupporedInkwellsEasyTrax(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return 6;
                case EPressType.PRESS_PERFECTING:
                    return 6;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return 6;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return 12;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Raises straight and perfecting to 8 compared with the non-G7 table, but keeps super
        /// perfecting at 12.
        /// </summary>
        private static int GetNumberSupporedInkwellsEasyTraxG7(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return 8;
                case EPressType.PRESS_PERFECTING:
                    return 8;
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return 8;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return 12;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// These table helpers read their limits from ATSIIConstants. Both perfecting kinds share
        /// one constant, and unlisted types return 0.
        /// </summary>
        private static int GetNumberSupporedInkwellsPDCSII(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SII_STRAIGHT;
                case EPressType.PRESS_PERFECTING:
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SII_PERFECTING;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SII_SUPERFECTING;
                default:
                    return 0;
            }
        }

        private static int GetNumberSupporedInkwellsPDCLiteII(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LITE_STRAIGHT;
                case EPressType.PRESS_PERFECTING:
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LITE_PERFECTING;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LITE_SUPERFECTING;
                default:
                    return 0;
            }
        }

        private static int GetNumberSupporedInkwellsPDCSE(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_STRAIGHT;
                case EPressType.PRESS_PERFECTING:
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_PERFECTING;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_SUPERFECTING;
                default:
                    return 0;
            }
        }

        private static int GetNumberSupporedInkwellsPDCSEG7(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_G7_STRAIGHT;
                case EPressType.PRESS_PERFECTING:
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_G7_PERFECTING;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_SE_G7_SUPERFECTING;
                default:
                    return 0;
            }
        }

        private static int GetNumberSupporedInkwellsPDCLE(EPressType pressType)
        {
            switch (pressType)
            {
                case EPressType.PRESS_NONPERFECTED:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LE_STRAIGHT;
                case EPressType.PRESS_PERFECTING:
                case EPressType.PRESS_PERFECTING_REVERSE:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LE_PERFECTING;
                case EPressType.PRESS_SUPER_PERFECTING:
                    return ATSIIConstants.MAX_INKS_PER_PRESS_PDC_LE_SUPERFECTING;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Private, so other classes see the G7/ISO flag only through the ink-well limits.
        /// </summary>
        private static bool IsG7ISOEnabled()
        {
            return _sG7ISOEnabled;
        }

        public static bool IsBarcodeEnabled()
        {
            return _barcodeEnabled;
        }
    }
}
