/*
 * Works out how a press's ink units split into top and bottom ink wells, and checks those counts
 * against configured limits at construction, throwing ApplicationException when one is exceeded.
 * The constructor stores the press and flags, sets both counts to -1 and then runs the split and
 * checks, so any instance that exists has passed them. Perfected status comes from the press
 * class, while the split and the start positions come from the press type. The accessors only
 * return values fixed at construction.
 */
using System;
using System.Linq;
using System.Text;

namespace PressInterface
{
    public class PressUtility
    {
        /// <summary>
        /// applicationOptions must be non-null, since every construction asks it for the per-side
        /// maximum. Ink units are read once here, so later changes on the press are not seen.
        /// </summary>
        public PressUtility(Press press, int iMaxNumberPrintingUnits, bool bDensityMode, ATSIICore.IApplicationOptions applicationOptions)
        {
            if (press == null) 
                throw new ArgumentNullException("press");
            
            m_press = press;
            m_bIsPerfected = m_press is PressSuperPerfected;
            m_bDensityMode = bDensityMode;
            _applicationOptions = applicationOptions;
            
            // invalid states on start up.
            m_iNumTopInkWells = -1;
            m_iNumBottomInkWells = -1;

            m_iInkUnits = m_press.GetInkUnits();
            InitNumberOfInkWellsToLoad(iMaxNumberPrintingUnits);
        }

        // =====================================================
        // internal utility methods
        // =====================================================
        private void InitNumberOfInkWellsToLoad(int iMaxNumberPrintingUnits)
        {
            // sanity check to see if number of printing inkwells is valid based on the current configured press.
            // these errors should never happen. This is just a precautionary check.
            // the values per press are initialized to negative by default.
            EPressType eType = m_press.GetPressType();
            // The casts below need PERFECTING and PERFECTING_REVERSE presses to be PressPerfected
            // objects, as PressFactory makes them. Example with 8 ink units and tumbler 1:
            // perfecting gives top 1 and bottom 7; reverse gives top 7 and bottom 1.
            if (m_bIsPerfected == true)
            {
                // check for the perfected press types.
                if ( eType == EPressType.PRESS_PERFECTING )
                {
                    m_iNumTopInkWells = ((PressPerfected)m_press).TumblerLocation;
                    m_iNumBottomInkWells = m_iInkUnits - ((PressPerfected)m_press).TumblerLocation;  // top units - bottom units
                }
                else if ( eType == EPressType.PRESS_PERFECTING_REVERSE )
                {
                    m_iNumTopInkWells = m_iInkUnits - ((PressPerfected)m_press).TumblerLocation;
                    m_iNumBottomInkWells = ((PressPerfected)m_press).TumblerLocation;  // top units - bottom units
                }
                else if ( eType == EPressType.PRESS_SUPER_PERFECTING )
                {
                    // Integer division: 9 ink units give 4 per side, leaving one unit in neither
                    // count.
                    m_iNumTopInkWells = m_iInkUnits / 2;
                    m_iNumBottomInkWells = m_iInkUnits / 2;
                }

                // Density mode limits super perfecting presses per side, using the bottom count,
                // which equals the top count. Other perfecting presses are limited by their total
                // over both sides.
                if (m_bDensityMode)
                {
                    if (eType == EPressType.PRESS_SUPER_PERFECTING)
                    {
                        VerifyInkWellsForPressInDensityMode(m_iNumBottomInkWells, iMaxNumberPrintingUnits, EPressType.PRESS_SUPER_PERFECTING);
                    }
                    else
                    {
                        int iTotalInkWells = m_iNumBottomInkWells + m_iNumTopInkWells;
                        VerifyInkWellsForPressInDensityMode(iTotalInkWells, iMaxNumberPrintingUnits, eType);
                    }
                }

                // Bottom is checked only for perfected presses; top is checked for every press
                // after the branch.
                VerifyInkWellsForPress(eType, m_iNumBottomInkWells);
            }
            else
            {
                // not perfected
                m_iNumTopInkWells = m_iInkUnits;
                // The bottom count stays -1 for non-perfected presses, and density mode limits the
                // top count alone.
                if (m_bDensityMode)
                {
                    VerifyInkWellsForPressInDensityMode(m_iNumTopInkWells, iMaxNumberPrintingUnits, eType);
                }
            }

            VerifyInkWellsForPress(eType, m_iNumTopInkWells);
        }

        /// <summary>
        /// Returns the one-based first unit for the front or back side. Example, perfecting with
        /// tumbler 16: front starts at 1 and back at 17; reverse perfecting swaps this, with front
        /// 17 and back 1. A type matching no case returns -1.
        /// </summary>
        public virtual int GetStartLocationForInkWells(bool bIsFront)
        {
            int iStartLoc = -1;
            switch (m_press.GetPressType())
            {
                case EPressType.PRESS_NONPERFECTED:
                    iStartLoc = 1;          // loaded from the north inline, only one side is accessed - top.
                    break;

                case EPressType.PRESS_SUPER_PERFECTING:
                    iStartLoc = 1;
                    break;

                case EPressType.PRESS_PERFECTING:
                    iStartLoc = (bIsFront == true) ? 1 : ((PressPerfected)m_press).TumblerLocation + 1; // tumbler location is 0 based. have to add one for NOP inline.
                    break;

                case EPressType.PRESS_PERFECTING_REVERSE:
                    iStartLoc = (bIsFront == true) ? ((PressPerfected)m_press).TumblerLocation + 1 : 1; // tumbler location is 0 based. have to add one for NOP inline.
                    break;

                case EPressType.PRESS_MAX:
                    throw new System.ArgumentException("Invalid Press");
            }

            return iStartLoc;
        }

        /// <summary>
        /// A count equal to the maximum passes; with maximum 8, a total of 9 throws. The message
        /// and press name come from resource bundles keyed by the English text and the enum name.
        /// </summary>
        private static void VerifyInkWellsForPressInDensityMode(int iTotalInkWells, int iMaxNumberPrintingUnits, EPressType pressType)
        {
            if (iTotalInkWells > iMaxNumberPrintingUnits)
            {
                string strBaseMsg = ATSIICore.ResourceBundleATSIICore.GetResourceBundle().GetString("Density version does not allow more than {0} ink units on {1} types.");
                
                string strPressName = ATSIICore.ResourceBundleEPressType.GetResourceBundle().GetString(pressType.ToString());
                
                throw new ApplicationException(String.Format(strBaseMsg, iMaxNumberPrintingUnits, strPressName));
            }
        }

        private void VerifyInkWellsForPress(EPressType pressType, int iInkUnitsPerSide)
        {
            // The per-side limit comes from the application options for the given press type.
            int iMaximum = _applicationOptions.MaximumNumberOfSupportedInkwells(pressType);

            if (iInkUnitsPerSide > iMaximum)
            {
                throw new ApplicationException(
                    String.Format(ATSIICore.ResourceBundleATSIICore.GetResourceBundle().GetString("Press cannot have more than {0} ink units per side"),
                        iMaximum));
            }
        }

        // accessor methods

        public virtual int GetNumTopInkWells()
        {
            return m_iNumTopInkWells;
        }

        /// <summary>
        /// Returns -1 for non-perfected presses.
        /// </summary>
        public virtual int GetNumBottomInkWells()
        {
            return m_iNumBottomInkWells;
        }

        public virtual bool IsPerfecting()
        {
            return m_bIsPerfected;
        }

        public virtual int GetNumOfInkUnits()
        {
            return m_iInkUnits;
        }

        private int m_iNumTopInkWells;
        private int m_iNumBottomInkWells;
        private readonly bool m_bIsPerfected;
        private readonly int m_iInkUnits;
        private readonly bool m_bDensityMode;
        private readonly Press m_press;
        private readonly ATSIICore.IApplicationOptions _applicationOptions;
    }

}
