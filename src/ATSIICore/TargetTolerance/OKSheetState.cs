using System;
using ATSIICore.Sheets;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// OKSheetState defines the transitions required.
    /// Determines whether the current state should be 
    /// MeasureOKSheet or Measuring A Color
    /// <br />
    /// This class exists due to a conflict in what the 
    /// ColorTask needs to keep track of.
    /// <br />
    /// If this state needs to be tracked in another part of the task
    /// that is outside the ColorTask, then the ColorTask must be modified
    /// to track this.  But since ColorTask is inherited from by ProductionTask, 
    /// it could break other tasks.
    /// <br />
    /// VERY IMPORTANT FOR CLASS TO BE SERIALIZABLE
    /// </summary>
    [Serializable]
    public class OKSheetState
    {
        /// <summary>
        /// The top flag tracks the front side and the bottom flag the back. m_bUsingCommonOKSheet
        /// marks that both were set together by RunToCommonOKSheet. All fields, including the
        /// IJobSheetSide instance, are serialized with the object.
        /// </summary>
        protected Boolean m_bUsingOKSheetTop;
        protected Boolean m_bUsingOKSheetBottom;
        protected Boolean m_bUsingCommonOKSheet;
        protected IJobSheetSide m_JobSheetSide;

        protected OKSheetState()
        {}

        public OKSheetState(IJobSheetSide jobSheetSide)
        {
            m_JobSheetSide = jobSheetSide;
            m_bUsingOKSheetTop = false;
            m_bUsingOKSheetBottom = false;
            m_bUsingCommonOKSheet = false;
        }

        /// <summary>
        /// True if running to an OK Sheet.
        /// IsRunningToNumbers is not the same since we can be measuring a job sheet as the current state.
        /// </summary>
        public virtual Boolean RunningToOKSheet
        {
            // The side is asked on every read, so the answer follows whichever sheet side is
            // current at call time.
            get
            {
                if (m_JobSheetSide.IsSheetFront())
                {
                    return m_bUsingOKSheetTop;
                }
                else
                {
                    return m_bUsingOKSheetBottom;
                }
            }
        }

        /// <summary>
        /// True if running to Numbers (a JobSheet or current State Measure Mode).
        /// </summary>
        public virtual Boolean RunningToNumbers
        {
            // This is always the negation of RunningToOKSheet for the same side.
            get
            {
                if (m_JobSheetSide.IsSheetFront())
                {
                    return !m_bUsingOKSheetTop;
                }
                else
                {
                    return !m_bUsingOKSheetBottom;
                }
            }
        }

        /// <summary>
        /// RunToOKSheet initial or default transition.
        /// </summary>
        public void RunToOKSheet()
        {
            if (m_JobSheetSide.IsSheetFront())
            {
                m_bUsingOKSheetTop = true;
            }
            else
            {
                m_bUsingOKSheetBottom = true;
            }
        }


        /// <summary>
        /// RunToCommonOKSheet
        /// </summary>
        public void RunToCommonOKSheet()
        {
            // Sets both sides at once, regardless of the current side.
            m_bUsingOKSheetTop = true;
            m_bUsingOKSheetBottom = true;
            m_bUsingCommonOKSheet = true;
        }

        public void OKSheetDeleted()
        {
            // A common OK sheet clears both sides; otherwise only the current side is cleared.
            if (m_bUsingCommonOKSheet)
            {
                m_bUsingOKSheetTop = false;
                m_bUsingOKSheetBottom = false;
                m_bUsingCommonOKSheet = false;
            }
            else 
            {
                RunToNumbers();
            }
        }

        /// <summary>
        /// RunToNumbers transition based on the current job sheet side.
        /// </summary>
        public void RunToNumbers()
        {
            if (m_JobSheetSide.IsSheetFront())
            {
                m_bUsingOKSheetTop = false;
            }
            else
            {
                m_bUsingOKSheetBottom = false;
            }
        }

    }
}
