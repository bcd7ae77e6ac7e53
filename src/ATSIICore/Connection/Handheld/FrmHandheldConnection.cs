using System.Windows.Forms;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore.Connection.Handheld
{
    public partial class FrmHandheldConnection : FrmTemplate, IHandheldConnectionView
    {
        /// <summary>
        /// Property to set the DialogResult
        /// </summary>
        DialogResult IHandheldConnectionView.DialogResult { set { DialogResult = value; } }

        /// <summary>
        /// Public interface to close the form
        /// </summary>
        void IHandheldConnectionView.Close ()
        {
            // Closes the form directly. Subscribers hear about it only through CloseView.
            Close();
        }

        /// <summary>
        /// Public interface to show the form as a dialog
        /// </summary>
        /// <param name="parent">Parent window</param>
        /// <returns>Selected dialog result</returns>
        DialogResult IHandheldConnectionView.ShowDialog ( IWin32Window parent )
        {
            // Modal call that returns only after the form closes.
            return ShowDialog( parent );
        }

        /// <summary>
        /// Close button clicked on the view
        /// </summary>
        private void OnCloseClicked()
        {
            // With no subscribers CloseView is null, so this check keeps a close click from
            // throwing.
            if( null != CloseView )
            {
                CloseView();
            }
        }
    }
}
