/*
 * Serializable record for one target color: its name, group, patch type and color data, plus up to
 * three component colors with matching screening percentages, a standard type and a density
 * response. Every member is a read-only getter over a private field that nothing in the class
 * assigns, so values come from deserialization and otherwise stay null or zero.
 */
using System;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.LegacyImport
{
    [Serializable]
    public class TargetColor
    {
        #region Getters & Setters
        public String ColorName
        {
            get { return m_strColorName; }
        }

        public String ColorGroupName
        {
            get { return m_strColorGroupName; }
        }

        public ColorBar.EPatchType ColorType
        {
            get { return m_colorType; }
        }

        public ColorData ColorData
        {
            get { return m_colorData; }
        }
        #endregion

        #region Getters
        /// <summary>
        /// Color1 pairs with Percent1, Color2 with Percent2 and Color3 with Percent3; each
        /// component is itself a TargetColor, so components can nest.
        /// </summary>
        public TargetColor Color1
        {
            get { return m_color1; }
        }

        public TargetColor Color2
        {
            get { return m_color2; }
        }

        public TargetColor Color3
        {
            get { return m_color3; }
        }

        public int Percent1
        {
            get { return m_iPercent1; }
        }

        public int Percent2
        {
            get { return m_iPercent2; }
        }

        public int Percent3
        {
            get { return m_iPercent3; }
        }

        public EStandardType StandardType
        {
            get { return m_standard; }
        }

        public EDensityResponse DensityResponse
        {
            get { return m_eDensityResponse;  }
        }
        #endregion

        #region Variables
        // member data
        private TargetColor m_color1;

        /// <summary>
        /// Binary serialization matches fields by name, so renaming these fields would stop
        /// previously saved data from loading into them.
        /// </summary>
        private TargetColor m_color2;
        private TargetColor m_color3;

        //The color data
        private ColorData m_colorData;

        //Color Type
        private ColorBar.EPatchType m_colorType;

        //Screenings
        private int m_iPercent1;
        private int m_iPercent2;
        private int m_iPercent3;
        private EStandardType m_standard;
        private EDensityResponse m_eDensityResponse;

        //Component color names and group
        private String m_strColorName;
        private String m_strColorGroupName;
        #endregion
    }
}
