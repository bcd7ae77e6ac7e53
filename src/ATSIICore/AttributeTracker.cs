/*
 * Keeps a boolean table that records, for each measured attribute and patch type, whether that
 * attribute is shown. The table is indexed by the integer values of EAttributeType and EPatchType.
 * Construction clears the table, forces two pairs on, and sets a fixed list of other pairs from
 * PressToolGraphOptions.ShowGraphFor. Any pair not in that list stays false. Queries only read the
 * table, and Equals compares two trackers by their tables alone. Static helpers list the paper
 * attributes and map a delta-E calculation to its attribute type.
 */
using System;
using AlraLio.Utility;
using AlraLio.ColorEnumerations;
using ATSIICore.Util;
using ColorBar;
using System.Collections.Generic;

namespace ATSIICore
{
	[Serializable]
	public class AttributeTracker : IShowableAttributes
	{
		#region Construction 
		
        /// <summary>
        /// Consulted only while the constructor runs; later option changes do not reach the table.
        /// </summary>
        private readonly PressToolGraphOptions m_pressToolGraphOptions;

		public AttributeTracker(PressToolGraphOptions ptGraphOptions)
		{ 
			m_pressToolGraphOptions = ptGraphOptions;
			// The table must exist before UpdateBasedOnPressToolOptions writes into it, or the
			// first SetAttribute would hit a null row array.
			InitializeToDefaults();
            UpdateBasedOnPressToolOptions();
		}

		private void InitializeToDefaults()
		{
            // 28 rows by attribute type and 10 columns by patch type. Any enum value cast outside
            // these bounds makes SetAttribute or IsAttributeShow throw IndexOutOfRangeException.
            m_AllPossibleAttributes = new Boolean[28][];

			for (int index = 0; index < 28; index++)
			{
                m_AllPossibleAttributes[index] = new Boolean[10];
				for (int index2 = 0; index2 < 10; index2++) 
					m_AllPossibleAttributes[index][index2] = false; // default all to false
			}
		}

        private void UpdateBasedOnPressToolOptions()
        {
            // Force this to be on, because there are not enough tin column
            // positions to manage its existence.
            SetAttribute(EAttributeType.ATTRIBUTE_DENSITY, EPatchType.SOLID, true);
            // Like solid density above, this pair is set without asking the options, and no later
            // call in this method overwrites either pair.
            SetAttribute(EAttributeType.ATTRIBUTE_GRAY_BALANCE, EPatchType.GRAYTINT, true);

			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_HUE_ERROR, EPatchType.SOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_GRAYNESS, EPatchType.SOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EPatchType.SOLID);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE94, EPatchType.SOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CMC, EPatchType.SOLID);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_LAB, EPatchType.SOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY, EPatchType.SOLID);

		    // Unlike solid density, tint density follows the options.
		    SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DENSITY, EPatchType.TINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DOT_GAIN, EPatchType.TINT);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_PRINT_CONTRAST, EPatchType.TINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY, EPatchType.TINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_CTV, EPatchType.TINT);
			

            // Uses the six-entry paper list, so every delta-E variant gets a paper entry whichever
            // calculation a caller later asks for.
            foreach (EAttributeType eAttrType in GetAttributeTypesForPaper())
            {
                SetAttributeBasedOnPressToolOptionsFor(eAttrType, EPatchType.PAPER);
            }

			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DENSITY, EPatchType.OVERPRINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_HUE_ERROR, EPatchType.OVERPRINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_GRAYNESS, EPatchType.OVERPRINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_TRAPPING, EPatchType.OVERPRINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EPatchType.OVERPRINT);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE94, EPatchType.OVERPRINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CMC, EPatchType.OVERPRINT);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_LAB, EPatchType.OVERPRINT);

			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DENSITY, EPatchType.GRAYSOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_HUE_ERROR, EPatchType.GRAYSOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_GRAYNESS, EPatchType.GRAYSOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EPatchType.GRAYSOLID);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE94, EPatchType.GRAYSOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CMC, EPatchType.GRAYSOLID);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_LAB, EPatchType.GRAYSOLID);

			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DENSITY, EPatchType.GRAYTINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EPatchType.GRAYTINT);
            SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CIE94, EPatchType.GRAYTINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_CMC, EPatchType.GRAYTINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_DELTAE_LAB, EPatchType.GRAYTINT);
			SetAttributeBasedOnPressToolOptionsFor(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, EPatchType.GRAYTINT);
        }

        /// <summary>
        /// Overwrites the table cell with whatever the options report, true or false.
        /// </summary>
        private void SetAttributeBasedOnPressToolOptionsFor(EAttributeType EAttrType, EPatchType ePatchType)
        {
            SetAttribute(EAttrType, ePatchType, GetETrackingStatusFromPressToolOptionsFor(EAttrType, ePatchType));
        }

        private bool GetETrackingStatusFromPressToolOptionsFor(EAttributeType eAttrType, EPatchType ePatchType)
        {
            return m_pressToolGraphOptions.ShowGraphFor(eAttrType, ePatchType);
        }
        
        #endregion
        
        #region IShowableAttributes Members etc...

        /// <summary>
        /// Pairs never set during construction return false. For example, trapping is only set for
        /// OVERPRINT, so trapping on SOLID is false.
        /// </summary>
        public virtual bool IsAttributeShow(EAttributeType eAttributeType, EPatchType ePatchType)
        {
            return m_AllPossibleAttributes[(int)eAttributeType][(int) ePatchType];
        }

        /// <summary>
        /// Keeps the order of the three-entry list: density, brightness, then the chosen delta-E,
        /// each only if shown for paper. For example, CIE_94 with density and CIE94 shown gives
        /// [DENSITY, DELTAE_CIE94].
        /// </summary>
        public EAttributeType[] GetShowableAttributeTypesForPaper(EDeltaECalculation eDeltaECalculation)
        {
            List<EAttributeType> attributeTypes = new List<EAttributeType>();
            foreach (EAttributeType eAttrType in GetAttributeTypesForPaper(eDeltaECalculation))
            {
                if (this.IsAttributeShow(eAttrType, EPatchType.PAPER))
                {
                    attributeTypes.Add(eAttrType);
                }
            }
            return attributeTypes.ToArray();
        }

        /// <summary>
        /// Includes all four delta-E types, unlike the overload below.
        /// </summary>
        public static EAttributeType[] GetAttributeTypesForPaper()
        {
            return new[]{EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_BRIGHTNESS, EAttributeType.ATTRIBUTE_DELTAE_CIE2000,
                    EAttributeType.ATTRIBUTE_DELTAE_CIE94, EAttributeType.ATTRIBUTE_DELTAE_CMC, EAttributeType.ATTRIBUTE_DELTAE_LAB};
        }

        /// <summary>
        /// Three entries. An unmapped calculation makes GetAttributeTypeForDeltaECalculation throw
        /// ArgumentException.
        /// </summary>
        public static EAttributeType[] GetAttributeTypesForPaper(EDeltaECalculation eDeltaECalculation)
        {
            return new[] { EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_BRIGHTNESS, GetAttributeTypeForDeltaECalculation(eDeltaECalculation)};
        }

        #endregion

        /// <summary>
        /// Null until InitializeToDefaults runs in the constructor.
        /// </summary>
        private Boolean[][] m_AllPossibleAttributes;
             
        private void SetAttribute(EAttributeType eAttributeType, EPatchType ePatchType, Boolean eTrackingStatus)
		{
            m_AllPossibleAttributes[(int)eAttributeType][(int)ePatchType] = eTrackingStatus;
		}

        /// <summary>
        /// CIE_76 maps to the LAB attribute type. Any value without a case throws
        /// ArgumentException.
        /// </summary>
        public static EAttributeType GetAttributeTypeForDeltaECalculation(EDeltaECalculation eDeltaECalculation)
        {
            switch (eDeltaECalculation)
            {
                case EDeltaECalculation.CIE_2000: return EAttributeType.ATTRIBUTE_DELTAE_CIE2000;
                case EDeltaECalculation.CIE_94 : return EAttributeType.ATTRIBUTE_DELTAE_CIE94 ;
                case EDeltaECalculation.CMC    : return EAttributeType.ATTRIBUTE_DELTAE_CMC    ;
                case EDeltaECalculation.CIE_76 : return EAttributeType.ATTRIBUTE_DELTAE_LAB    ;
                default:
                    throw new ArgumentException(String.Format("DeltaE calculation has no attribute type [{0}]", eDeltaECalculation));
            }
        }

        public static bool IsDeltaEAttributeType(EAttributeType eAttr)
        {
            // The same four delta-E types that appear in the six-entry paper list.
            return eAttr == EAttributeType.ATTRIBUTE_DELTAE_CIE2000 ||
                   eAttr == EAttributeType.ATTRIBUTE_DELTAE_CIE94 ||
                   eAttr == EAttributeType.ATTRIBUTE_DELTAE_CMC ||
                   eAttr == EAttributeType.ATTRIBUTE_DELTAE_LAB;
        }

        public static bool IsSolidDensityAttributeType(EAttributeType eAttr)
        {
            return eAttr == EAttributeType.ATTRIBUTE_DENSITY;
        }

        /// <summary>
        /// Returns false for null or any other type. Otherwise it compares only the two tables
        /// through Compare.ArrayTwoDimension; the options object is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            AttributeTracker compareattributeTracker = obj as AttributeTracker;
            if (compareattributeTracker == null)
            {
                return false;
            }
            return Compare.ArrayTwoDimension(m_AllPossibleAttributes, compareattributeTracker.m_AllPossibleAttributes);
        }
	}
}
