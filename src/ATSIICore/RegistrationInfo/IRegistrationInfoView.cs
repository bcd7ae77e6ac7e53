using System.Windows.Forms;
using AlraLio.Utility;

namespace ATSIICore.RegistrationInfo
{
    /// <summary>
    /// View interface describing the GUI for entering registration data.
    /// </summary>
    public interface IRegistrationInfoView : IRegistrationInfo
    {
        /// <summary>
        /// Completion is reported through this listener rather than through a .NET event.
        /// </summary>
        void AddRegistrationInfoCompletedListener(GenericEventHandler handler);

        DialogResult DialogResult { get; set; }

        DialogResult ShowDialog(IWin32Window owner);

        void Close();

        /// <summary>
        /// The caller supplies the state and country choices as string arrays.
        /// </summary>
        void SetStateListItems(string[] arrListItems);

        void SetCountryListItems(string[] arrListItems);
    }
}
