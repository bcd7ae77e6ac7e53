/*
 * Accepts a print-contrast value only when it exactly equals one of the two values in
 * VALID_PRINTCONTRAST; every other value, including 0 and negative numbers, is rejected.
 */
using System;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.DefaultSettings
{
    [Serializable]
    public class DefaultValidPrintContrast : IValidPrintContrast
    {
        private readonly int[] VALID_PRINTCONTRAST = new int[] { 75, 80 };

        public DefaultValidPrintContrast() {}

        #region IValidPrintContrast Members

        /// <summary>
        /// Performs a linear scan of the two-element array and stops at the first exact match.
        /// </summary>
        public bool IsValidPrintContrast(int iTint)
        {
            for (int i = 0; i < VALID_PRINTCONTRAST.Length; i++)
            {
                if (VALID_PRINTCONTRAST[i] == iTint)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
