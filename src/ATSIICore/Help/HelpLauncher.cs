namespace ATSIICore.Help
{
    using System.Diagnostics;

    /// <summary>
    /// Launches help file
    /// </summary>
    public class HelpLauncher
    {
        private string m_strHelpFileLocation;
        /// <summary>
        /// Construct help file
        /// </summary>
        /// <param name="strHelpFileLocation">help file location</param>
        public HelpLauncher(string strHelpFileLocation)
        {
            m_strHelpFileLocation = strHelpFileLocation;
        }

        /// <summary>
        /// Launches the help file 
        /// </summary>
        public void LaunchHelp()
        {
            // Hands the stored path to Process.Start, which on the .NET Framework opens a document
            // with its associated application.
            Process.Start(m_strHelpFileLocation);
        }
    }
}
