using PressInterface;

namespace ATSIICore.JobLoading
{
    /// <summary>
    /// Resolves a press from its name; each subclass decides where the press comes from.
    /// </summary>
    public abstract class PressLoader
    {
        #region Methods
        /// <summary>
        /// Returns a press object corresponding to the supplied press name.
        /// </summary>
        public abstract Press LoadPress(string strPressName);
        #endregion
    }
}
