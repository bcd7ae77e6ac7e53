using System;
using System.Windows.Forms;
using GenericGUI;
using AlraLio.UI.TigerStudio;

namespace ATSIICore.Connection.Handheld
{
    /// <summary>
    /// Class to bridge the outside world for handling the launching of the Handheld UI
    /// </summary>
    public class HandheldConnectionLauncher : IHandheldConnectionLauncher
    {
        #region Constructor(s)
        /// <summary>
        /// protected constructor to prevent default construction
        /// </summary>
        protected HandheldConnectionLauncher()
        {
        }

        /// <summary>
        /// Preferred constructor for the launcher
        /// </summary>
        /// <param name="hhConnectionConstructor">Constructor to create the view and presenter components</param>
        /// <param name="shower">Means to display messages to the user</param>
        public HandheldConnectionLauncher(HandheldConnectionConstructor hhConnectionConstructor, Shower shower)
        {
            // Both dependencies are required and checked here, so Launch can use them without
            // further checks.
            if (null == hhConnectionConstructor)
            {
                throw new ArgumentNullException("hhConnectionConstructor");
            }

            if (null == shower)
            {
                throw new ArgumentNullException("shower");
            }

            m_hhConnectionConstructor = hhConnectionConstructor;
            m_shower = shower;
        }
        #endregion //Constructor(s)

        /// <summary>
        /// Construct the presenter and view of the MVP triad
        /// </summary>
        /// <param name="owner">parent of the view</param>
        public virtual void Launch(IWin32Window owner)
        {
            try
            {
                // Thrown inside the outer try, so a null owner is reported through the error popup
                // rather than reaching the caller.
                if (null == owner)
                {
                    throw new ArgumentNullException("owner");
                }

                IHandheldConnectionView view;

                // The hourglass covers only view and presenter construction. The finally clears it
                // even when creation throws, and before the modal dialog opens.
                try
                {
                    m_shower.HourglassVisible = true;

                    view = m_hhConnectionConstructor.CreateIHandheldConnectionView();
                    m_hhConnectionConstructor.CreateHandheldConnectionPresenter(view);
                }
                finally
                {
                    m_shower.HourglassVisible = false;
                }

                // Blocks until the dialog is closed.
                view.ShowDialog(owner);
            }
            catch (Exception e)
            {
                // Repeated reset so the hourglass is off when the error popup appears, whichever
                // step threw.
                m_shower.HourglassVisible = false;
                m_shower.PopupErrorMessageBox(e);
            }
        }

        public bool IsCapricorn()
        {
            return false;
        }

        #region private member variables
        private readonly HandheldConnectionConstructor m_hhConnectionConstructor;
        private readonly Shower m_shower;
        #endregion //private member variables
    }
}
