using System;
using PressInterface;

namespace ATSIICore.JobLoading
{
    /// <summary>
    /// Provides the equivalent of PressLoaderFromFile, but for the press object that's 
    /// already loaded in memory.  This is useful in the Jobs Containers tests, which need to
    /// access the device from the esoc job system as well as from Job.GetPress(), which
    /// uses PressLoaderFromFile to find the press to return in production.
    /// </summary>
    public class PressLoaderFromMemory : PressLoader
    {
        private Press m_Press;

        public PressLoaderFromMemory(Press press)
        {
            // Rejecting null here means LoadPress can never hand back null.
            if (press == null) throw new ArgumentNullException("press");
        
            m_Press = press;
        }

        /// <summary>
        /// The name is ignored: every call returns the same press given to the constructor.
        /// </summary>
        public override Press LoadPress(string strPressName)
        {
            return m_Press;
        }
    }
}
