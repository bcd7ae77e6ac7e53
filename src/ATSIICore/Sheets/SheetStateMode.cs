/*
 * Holds the job's current mode separately for the front (top) and back (bottom) side. The
 * overloads without a side ask IJobSheetSide at call time, so switching sides changes which value
 * is read or written. EOKSheet is never stored as a mode; it is stored as EProduction.
 */
using System;
using System.Security.Permissions;

namespace ATSIICore.Sheets
{
    [Serializable]
    public class SheetStateMode
    {
        protected IJobSheetSide m_JobSheetSide;
        /// <summary>
        /// Both start at the enum's default value until a mode is set for that side.
        /// </summary>
        protected ESheetState m_CurrentModeTop;
        protected ESheetState m_CurrentModeBottom;

        public SheetStateMode(IJobSheetSide JobSheetSide)
        {
            m_JobSheetSide = JobSheetSide;
        }

        public void SetCurrentMode(ESheetState eSheetState)
        {
            SetCurrentMode(eSheetState, m_JobSheetSide.IsSheetFront());
        }

        public void SetCurrentMode(ESheetState eSheetState, bool bFront)
        {
            if (bFront)
            {
                // Example: SetCurrentMode(EOKSheet, true) stores EProduction on the top side and
                // leaves the bottom side unchanged.
                if (eSheetState == ESheetState.EOKSheet)
                {
                    m_CurrentModeTop = ESheetState.EProduction;
                }
                else
                {
                    m_CurrentModeTop = eSheetState;
                }
            }
            else
            {
                if (eSheetState == ESheetState.EOKSheet)
                {
                    m_CurrentModeBottom = ESheetState.EProduction;
                }
                else
                {
                    m_CurrentModeBottom = eSheetState;
                }
            }
        }

        public ESheetState GetCurrentMode()
        {
            return GetCurrentMode(m_JobSheetSide.IsSheetFront());
        }

        public ESheetState GetCurrentMode(bool bFront)
        {
            if (bFront)
                return m_CurrentModeTop;
            return m_CurrentModeBottom;
        }
    }
}
