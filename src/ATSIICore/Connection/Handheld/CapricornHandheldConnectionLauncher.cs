using System.Windows.Forms;
using ATSIICore.Connection.Instrument;

namespace ATSIICore.Connection.Handheld
{
    /// <summary>
    /// Launch Handheld Connection with a Capricorn.
    /// </summary>
    public class CapricornHandheldConnectionLauncher : IHandheldConnectionLauncher
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="factory">Constructor used to create the connection UI and its presenter.</param>        
        public CapricornHandheldConnectionLauncher(IntelliTraxConnectionConstructor factory)
        {
            m_factory = factory;
        }

        /// <summary>
        /// Launch Handheld Connection with a Capricorn.
        /// </summary>
        /// <param name="owner">Owner of the Dialog</param>        
        public void Launch(IWin32Window owner)
        {
            var view = m_factory.CreateIntelliTraxConnectionView();

            // The presenter is built with the view before ShowDialog runs; the presenter it
            // returns is not kept here.
            m_factory.CreateHandheldConnectionPresenter(view);

            view.ShowDialog(owner);
        }

        /// <summary>
        /// Returns if this is a Capricorn launcher
        /// </summary>
        /// <returns>True if this the Capricorn launcher</returns>
        public bool IsCapricorn()
        {
            return true;
        }

        private readonly IntelliTraxConnectionConstructor m_factory;
    }
}
