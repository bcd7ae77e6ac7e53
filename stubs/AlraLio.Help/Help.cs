// Stand-in for the vendor library AlraLio.Help (+ .UI): finding an application's help files in the user's
// language and showing them (PDFs with their program, HTML pages in a help window).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlraLio.Help.UI;
using AlraLio.Utility.Application;
using AlraLio.Utility.Globalization;

namespace AlraLio.Help
{
    // Help files lie in <language folder>\Help[\<application name>]\<file>.
    public class HelpLocator
    {
        public const string HELP_FOLDER = "Help";

        private readonly IApplicationInformation _appInformation;
        private readonly TranslatedFileFinder _fileFinder;

        public HelpLocator(IApplicationInformation appInformation, TranslatedFileFinder fileFinder)
        {
            if (fileFinder == null)
            {
                throw new ArgumentNullException("fileFinder");
            }
            _appInformation = appInformation;
            _fileFinder = fileFinder;
        }

        public string GetPDFHelpPath(string strFileName)
        {
            string strFolder = HELP_FOLDER;
            if (_appInformation != null && !string.IsNullOrEmpty(_appInformation.ApplicationName))
            {
                strFolder = Path.Combine(strFolder, _appInformation.ApplicationName);
            }
            return _fileFinder.FindFile(Path.Combine(strFolder, strFileName ?? string.Empty));
        }

        public string GetHelpPathWithOutApplicationName(string strFileName)
        {
            return _fileFinder.FindFile(Path.Combine(HELP_FOLDER, strFileName ?? string.Empty));
        }
    }

    // Opens a help document with the program the system has for it (a PDF reader).
    public class PDFShower : IHelpShower
    {
        public void ShowHelp(string strFileSpec)
        {
            if (string.IsNullOrEmpty(strFileSpec) || !File.Exists(strFileSpec))
            {
                MessageBox.Show(string.Format("The help file [{0}] was not found.", strFileSpec), "Help",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo(strFileSpec);
            info.UseShellExecute = true;
            using (Process.Start(info))
            {
            }
        }
    }
}

namespace AlraLio.Help.UI
{
    public interface IHelpShower
    {
        void ShowHelp(string strFileSpec);
    }

    // Shows a help (HTML) page in a window of its own; with no navigation the page's links are not followed.
    public class HelpShower : IHelpShower
    {
        private readonly IWin32Window _owner;

        public HelpShower()
        {
        }

        internal HelpShower(IWin32Window owner)
        {
            _owner = owner;
        }

        public void ShowHelp(string strFileSpec)
        {
            ShowDialog(Path.GetFileNameWithoutExtension(strFileSpec ?? string.Empty), strFileSpec, true);
        }

        public void PopupHelpDialogWithNoNavigation(string strTitle, string strFileSpec)
        {
            ShowDialog(strTitle, strFileSpec, false);
        }

        private void ShowDialog(string strTitle, string strFileSpec, bool bAllowNavigation)
        {
            if (string.IsNullOrEmpty(strFileSpec) || !File.Exists(strFileSpec))
            {
                MessageBox.Show(_owner, string.Format("The help file [{0}] was not found.", strFileSpec), strTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (Form frmHelp = new Form())
            using (WebBrowser browser = new WebBrowser())
            {
                frmHelp.Text = strTitle;
                frmHelp.Size = new Size(900, 700);
                frmHelp.StartPosition = FormStartPosition.CenterScreen;
                browser.Dock = DockStyle.Fill;
                browser.Navigate(new Uri(Path.GetFullPath(strFileSpec)));
                if (!bAllowNavigation)
                {
                    browser.DocumentCompleted += delegate { browser.AllowNavigation = false; };
                }
                frmHelp.Controls.Add(browser);
                frmHelp.ShowDialog(_owner);
            }
        }
    }

    // A request for help: which file, shown how. Views hook DisplayHelpDialog to their help button.
    public class HelpEvent
    {
        private IHelpShower _helpShower;
        private string _strHelpFileSpec;

        public HelpEvent()
        {
        }

        public HelpEvent(IHelpShower helpShower, string strHelpFileSpec)
        {
            _helpShower = helpShower;
            _strHelpFileSpec = strHelpFileSpec;
        }

        // A help event for a view: files are looked up in the Help folder beside the application and
        // shown in a help window owned by the view.
        public static HelpEvent FromView(IWin32Window view)
        {
            return new HelpEvent(new HelpShower(view), null);
        }

        // Sets the help file, relative to the application's Help folder unless it is a full path.
        public HelpEvent SetHelpFileLocation(string strHelpFileLocation)
        {
            if (!string.IsNullOrEmpty(strHelpFileLocation) && !Path.IsPathRooted(strHelpFileLocation))
            {
                strHelpFileLocation = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HelpLocator.HELP_FOLDER), strHelpFileLocation);
            }
            _strHelpFileSpec = strHelpFileLocation;
            return this;
        }

        public virtual void DisplayHelpDialog()
        {
            if (_helpShower != null)
            {
                _helpShower.ShowHelp(_strHelpFileSpec);
            }
        }
    }
}
