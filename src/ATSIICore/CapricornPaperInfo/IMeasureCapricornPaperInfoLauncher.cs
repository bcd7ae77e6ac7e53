namespace ATSIICore.CapricornPaperInfo
{
    /// <summary>
    /// Interface to launch measurement of paper on Capricorn. The presenter class pulls the strings
    /// from the settings file, launches the form, passes it the strings, and then processes the 
    /// form removal.
    /// </summary>
    public interface IMeasureCapricornPaperInfoLauncher
    {
        /// <summary>
        /// No parameters or return value; input and outcome handling stay inside the presenter.
        /// </summary>
        void Launch();
    }
}
