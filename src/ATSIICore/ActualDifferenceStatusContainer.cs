/*
 * Holds one process-wide flag, shared by all callers through static methods, that chooses between
 * an actual and a difference view, and turns it into a localized label. The flag starts false, so
 * GetString returns the DIFFERENCE text until SetActual is called.
 */
using System.Text;

namespace ATSIICore
{
    public class ActualDifferenceStatusContainer
    {

        protected static bool m_bIsActual;
        public static bool IsActual()
        {
            return m_bIsActual;
        }
        public static void SetActual()
        {
            m_bIsActual = true;
        }
        public static void SetDifference()
        {
            m_bIsActual = false;
        }

        public static string GetString()
        {
            if (IsActual())
            {
                return ResourceBundleATSIICore.GetResourceBundle().GetString("ActualDifferenceStatusContainer.ACTUAL");
            }
            else
            {
                return ResourceBundleATSIICore.GetResourceBundle().GetString("ActualDifferenceStatusContainer.DIFFERENCE");
            }
        }

        /// <summary>
        /// Constructing any instance resets the shared static flag to difference mode for every
        /// caller.
        /// </summary>
        protected ActualDifferenceStatusContainer()
        {
            m_bIsActual = false;
        }
    }
}
