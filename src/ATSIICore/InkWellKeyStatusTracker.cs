/*
 * Keeps a patch management status for each key of each of 16 ink wells, and every cell starts as
 * Enabled. Callers use 1-based well and key numbers. SetEnabled throws on out-of-range numbers,
 * while the getters fall back to Disabled or ManagedOut. Whole-grid reads and writes deep-copy
 * both array levels, so no caller shares rows with the tracker. A replacement grid is accepted
 * only if every dimension matches, and the per-key summary ignores wells that hold no ink in the
 * ink wells interface.
 */
using System;

namespace ATSIICore
{
    [Serializable]
    public class InkWellKeyStatusTracker : IInkWellKeyStatus, ICloneable
    {
        private EPatchManagedStatus[][] m_arrInkKeyStatus;
        private readonly int m_iNumberOfKeys;
        private readonly Inks.InkWellsInterface m_inkWellsInterface;

        public InkWellKeyStatusTracker(int iNumberOfKeys, Inks.InkWellsInterface inkWellsInterface)
        {
            m_iNumberOfKeys = iNumberOfKeys;
            m_inkWellsInterface = inkWellsInterface;
            InitializeArray(iNumberOfKeys);
        }

        protected InkWellKeyStatusTracker()
        {
        }

        // Number of keys in the tracker
        public virtual int GetNumberOfKeys()
        {
            return m_iNumberOfKeys;
        }

        // Set the tracker to an array
        public virtual bool SetInkKeyStatus(EPatchManagedStatus[][] barrInkKeyStatus)
        {
            // Returns false and leaves the current grid untouched when the outer length or any row
            // length differs; for example, a 16 x 20 grid is rejected by a tracker built with 24
            // keys.
            if (!ValidateArraysAreSameSize(barrInkKeyStatus))
            {
                return false;
            }

            // Cloning the outer array alone would still point at the caller's rows, so each row is
            // cloned too; later edits to the caller's arrays then do not reach the tracker.
            m_arrInkKeyStatus = (EPatchManagedStatus[][])barrInkKeyStatus.Clone();
            for (int iInkWellIndex = 0; iInkWellIndex < barrInkKeyStatus.Length; iInkWellIndex++)
            {
                m_arrInkKeyStatus[iInkWellIndex] = (EPatchManagedStatus[])barrInkKeyStatus[iInkWellIndex].Clone();
            }
            return true;
        }

        // Get a copy of the tracker array
        public virtual EPatchManagedStatus[][] GetInkKeyStatus()
        {
            // Uses the same two-level copy as SetInkKeyStatus, so edits to the returned grid never
            // reach the tracker.
            EPatchManagedStatus[][] arrReturn = (EPatchManagedStatus[][]) m_arrInkKeyStatus.Clone();

            for (int iInkWellIndex = 0; iInkWellIndex < m_arrInkKeyStatus.Length; iInkWellIndex++)
            {
                arrReturn[iInkWellIndex] = (EPatchManagedStatus[]) m_arrInkKeyStatus[iInkWellIndex].Clone();
            }
            return arrReturn;
        }

        // Check for same dimensions
        private bool ValidateArraysAreSameSize(EPatchManagedStatus[][] barrNewOne)
        {
            // Verify the size of the outer arrays
            if (barrNewOne.Length != m_arrInkKeyStatus.Length)
            {
                return false;
            }

            // verify the sizes of the inner arrays
            for (int iInkWellIndex = 0; iInkWellIndex < barrNewOne.Length; iInkWellIndex++)
            {
                if (barrNewOne[iInkWellIndex].Length != m_arrInkKeyStatus[iInkWellIndex].Length)
                {
                    return false;
                }
            }
            return true;
        }

        private void InitializeArray(int iNumberOfKeys)
        {
            // The well count is fixed at 16 and does not come from the ink wells interface; only
            // the key count comes from the constructor.
            m_arrInkKeyStatus = new EPatchManagedStatus[16][];
            for (int iInkWellIndex = 0; iInkWellIndex < 16; iInkWellIndex++)
            {
                m_arrInkKeyStatus[iInkWellIndex] = new EPatchManagedStatus[iNumberOfKeys];
                for (int iKeyIndex = 0; iKeyIndex < iNumberOfKeys; iKeyIndex++)
                {
                    m_arrInkKeyStatus[iInkWellIndex][iKeyIndex] = EPatchManagedStatus.Enabled;
                }
            }
        }

        private void SetEnabled(int iInkWellNum, int iKey, EPatchManagedStatus status)
        {
            // Converts 1-based numbers to array indexes, so well 1, key 1 is cell [0][0].
            int iInkWellIndex = iInkWellNum - 1;
            int iKeyIndex = iKey - 1;
            if (!ValidateInkAndKeyIndexes(iInkWellIndex, iKeyIndex))
            {
                throw new ArgumentException("Invalid Inkwell or Key");
            }
            m_arrInkKeyStatus[iInkWellIndex][iKeyIndex] = status;
        }

        /// <summary>
        /// Calls SetEnabled for wells 1 through 16 on one key; an out-of-range key throws on well 1
        /// before any cell changes.
        /// </summary>
        public virtual void SetAllInksEnabled(int iKey, EPatchManagedStatus status)
        {
            for (int iIndex = 1; iIndex <= m_arrInkKeyStatus.Length; iIndex++)
            {
                SetEnabled(iIndex, iKey, status);
            }
        }

        public EPatchManagedStatus GetManagedStatus(int iInkWellNum, int iKey)
        {
            return IsEnabled(iInkWellNum, iKey);
        }

        public virtual EPatchManagedStatus IsEnabled(int iInkWellNum, int iKey)
        {
            int iInkWellIndex = iInkWellNum - 1;
            int iKeyIndex = iKey - 1;
            if (!ValidateInkAndKeyIndexes(iInkWellIndex, iKeyIndex))
            {
                // Out-of-range numbers, including 0, read as Disabled instead of throwing.
                return EPatchManagedStatus.Disabled;
            }
            return m_arrInkKeyStatus[iInkWellIndex][iKeyIndex];
        }

        /// <summary>
        /// Summarizes one 1-based key across all wells, counting only wells whose entry from
        /// GetAllInks is non-null.
        /// </summary>
        public EPatchManagedStatus GetManagedStatus(int iKey)
        {
            int iKeyIndex = iKey - 1;

            Inks.Ink[] arrInkWells = m_inkWellsInterface.GetAllInks();
            // Stays ManagedOut when no well that holds an ink is Enabled or Disabled for this key,
            // which includes an out-of-range key.
            EPatchManagedStatus result = EPatchManagedStatus.ManagedOut;
            for (int iInkWellIndex = 0; iInkWellIndex < m_arrInkKeyStatus.Length; iInkWellIndex++)
            {
                if (ValidateInkAndKeyIndexes(iInkWellIndex, iKeyIndex))
                {
                    if (m_arrInkKeyStatus[iInkWellIndex][iKeyIndex] == EPatchManagedStatus.Enabled &&
                        arrInkWells[iInkWellIndex] != null)
                    {
                        // One Enabled well with an ink decides the result at once; for example,
                        // well 2 Disabled and well 5 Enabled, both with inks, gives Enabled.
                        return EPatchManagedStatus.Enabled;
                    }
                    else if (m_arrInkKeyStatus[iInkWellIndex][iKeyIndex] == EPatchManagedStatus.Disabled &&
                             arrInkWells[iInkWellIndex] != null)
                    {
                        // Disabled is only a tentative result, because a later well may still be
                        // Enabled.
                        result = EPatchManagedStatus.Disabled;
                    }
                }
            }
            return result;
        }

        private bool ValidateInkAndKeyIndexes(int iInkWellIndex, int iKeyIndex)
        {
            if (iInkWellIndex < 0 || iKeyIndex < 0)
            {
                return false;
            }

            if (iInkWellIndex >= m_arrInkKeyStatus.Length || iKeyIndex >= m_arrInkKeyStatus[iInkWellIndex].Length)
            {
                return false;
            }
            return true;
        }

        public virtual object Clone()
        {

            // The copy gets its own clone of the ink wells interface, and its new grid has the
            // same shape, so the status copy passes the size check.
            InkWellKeyStatusTracker inkWellKeyStatusTracker = new InkWellKeyStatusTracker(m_iNumberOfKeys, (Inks.InkWellsInterface)m_inkWellsInterface.Clone());
            inkWellKeyStatusTracker.SetInkKeyStatus(GetInkKeyStatus());
            return inkWellKeyStatusTracker;
        }
    }
}
