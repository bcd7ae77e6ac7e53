using System;
using System.Windows.Forms;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Example
{
    // What an application's Main does to start on ATSIICore: its main form, the INI files, then
    // ApplicationLoader.Load (resolution, licence, edition, logging, database); the main form is shown
    // only if Load lets the application start.
    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            Application.EnableVisualStyles();
            EApplicationType applicationType = EApplicationType.IntelliTrax;

            using (Form frmMain = new Form())
            {
                frmMain.Text = "ATSIICore example";
                FileLocationHelper fileLocationHelper = new FileLocationHelper(false, applicationType, false);
                INIFileFactory iniFileFactory = new INIFileFactory(fileLocationHelper);
                ATS2IniFile ats2IniFile = new ATS2IniFile(iniFileFactory);
                ATSIIAppsHelper.LoadCultureSettings(ats2IniFile);

                ApplicationLoader applicationLoader = new ApplicationLoader("ATSIICoreExample", frmMain, iniFileFactory, ats2IniFile, fileLocationHelper);
                Console.WriteLine("ATSIICore example: ApplicationLoader.Load ...");
                // no nag screen: it is a modal About box that nobody closes under xvfb-run
                if (!applicationLoader.Load(typeof(Program), false, null, false, applicationType))
                {
                    Console.WriteLine("ATSIICore example: Load returned false, the application does not start.");
                    return 1;
                }
                Console.WriteLine("ATSIICore example: Load returned true, showing the main form.");
                Application.Run(frmMain);
                return 0;
            }
        }
    }
}
