/*
 * Turns press settings into the Press class that matches the press type: a plain Press for
 * non-perfecting, PressSuperPerfected for super perfecting, PressPerfected for perfecting and
 * PressPerfectedReverse for reverse perfecting. The INI overload reads the Press section, fills
 * defaults for optional keys and hands everything to the argument overload, so both paths share
 * one type check.
 */
using System;
using AlraLio.Utility.IniFile;

namespace PressInterface
{
    public class PressFactory
    {
        /// <summary>
        /// Arguments a type does not use are dropped: a plain Press ignores the bottom direction
        /// and tumbler, and a super perfecting press ignores the tumbler. Any other type value,
        /// PRESS_MAX included, throws ArgumentException.
        /// </summary>
        public static Press Create(string strPressName, string strComments, EPressType ePressType,
            int iInkUnits,
            double dZoneWidth,
            double dAlleyZoneWidth,
            int iNumberOfZone,
            bool bUseTopZoneAscending,
            bool bUseBottomZoneAscending,
            int iTumblerLocation)
        {
            if (ePressType == EPressType.PRESS_NONPERFECTED)
            {
                return new Press(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending);
            }
            else if (ePressType == EPressType.PRESS_SUPER_PERFECTING)
            {
                return new PressSuperPerfected(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending, bUseBottomZoneAscending);
            }
            else if (ePressType == EPressType.PRESS_PERFECTING)
            {
                return new PressPerfected(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending, bUseBottomZoneAscending, iTumblerLocation);
            }
            else if (ePressType == EPressType.PRESS_PERFECTING_REVERSE)
            {
                return new PressPerfectedReverse(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending, bUseBottomZoneAscending, iTumblerLocation);
            }
            else
            {
                throw new ArgumentException(string.Format("Invalid Press Type [{0}].", ePressType));
            }
        }

        public static Press Create(AlraLio.Utility.IniFile.IFormattedINIFile iniFile)
        {
            string strPressName = iniFile.GetIniValue("Press", "Name");
            // The integer is cast to the enum without a range check, so an unknown value only
            // fails later in Create with ArgumentException. Convert throws FormatException on
            // non-numeric text.
            EPressType ePressType = (EPressType) Convert.ToInt32(iniFile.GetIniValue("Press", "Type"));
            double dZoneWidth = Convert.ToDouble(iniFile.GetIniValue("Press", "ZoneWidth"));
            int iNumberOfZones = Convert.ToInt32(iniFile.GetIniValue("Press", "NumberOfZones"));
            // Only the value 1 means true; 0, 2 or any other integer is false.
            bool bUseTopZoneAscending = Convert.ToInt32(iniFile.GetIniValue("Press", "UseTopZoneAscending")) == 1;

            bool bUseBottomZoneAscending = Convert.ToInt32(iniFile.GetIniValue("Press", "UseBottomZoneAscending")) == 1;
            
            string strComments = iniFile.GetIniValue("Press", "Comments");
            if (strComments == null)
            {
                strComments = "";
            }
            
            // A null TumblerLocation keeps 1, so a perfecting press without it starts its back ink
            // wells at unit 2 in PressUtility.
            int iTumblerLocation = 1;
            if (iniFile.GetIniValue("Press", "TumblerLocation") != null)
            {
                iTumblerLocation = Convert.ToInt32(iniFile.GetIniValue("Press", "TumblerLocation"));
            }

            // InkUnits defaults to 8 when the value is null.
            int iInkUnits = 8;
            if (iniFile.GetIniValue("Press", "InkUnits") != null)
            {
                iInkUnits = Convert.ToInt32(iniFile.GetIniValue("Press", "InkUnits"));
            }

            // Alley width defaults to the regular zone width, which makes PressSize simply zone
            // count times zone width.
            double dAlleyZoneWidth = dZoneWidth;
            if (iniFile.GetIniValue("Press", "AlleyZoneWidth") != null)
            {
                dAlleyZoneWidth = Convert.ToDouble(iniFile.GetIniValue("Press", "AlleyZoneWidth"));
            }

            return Create(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZones, bUseTopZoneAscending, bUseBottomZoneAscending, iTumblerLocation);
        }
    }
}
