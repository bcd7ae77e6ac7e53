/*
 * Lets a user feed reflectance data from a text file into the handheld device manager as if a scan
 * had taken place. The factory only wraps the constructor, so callers can supply a different
 * helper. A registered key source delivers key presses to HandleKeyDown. On Ctrl+F5, with the
 * manager in virtual mode and a device connected, it asks for a file and reads its first line as
 * plain reflectance bytes and its second as polarized bytes. It then broadcasts them with the
 * current calibration space.
 */
using System.IO;
using Handheld;
using AlraLio.ColorEnumerations;
using GenericGUI;
using AlraLio.UI.Scalable.Form;
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using ATSIICore.Util;

namespace ATSIICore.UI
{
    public class VirtualHandheldHelperFactory
    {
        public virtual VirtualHandheldHelper CreateVirtualHandheldHelper(IHandheldDeviceManager manager, IKeyCallThrough keyCallThrough, ICurrentSystemCalSpaceType currentSystemCalSpaceType)
        {
            return new VirtualHandheldHelper(manager, keyCallThrough, currentSystemCalSpaceType);
        }        
    }

    public class VirtualHandheldHelper
    {
        private readonly IHandheldDeviceManager m_manager;
        private readonly ICurrentSystemCalSpaceType _currentSystemCalSpaceType;
 
        /// <summary>
        /// For subclasses. It leaves the manager and the calibration-space holder null.
        /// </summary>
        protected VirtualHandheldHelper()
        {
        }

        public VirtualHandheldHelper(IHandheldDeviceManager manager, IKeyCallThrough keyCallThrough, ICurrentSystemCalSpaceType currentSystemCalSpaceType)
        {
            m_manager = manager;
            AddKeyCallThrough(keyCallThrough);
            _currentSystemCalSpaceType = currentSystemCalSpaceType;
        }

        public VirtualHandheldHelper(IHandheldDeviceManager manager, ICurrentSystemCalSpaceType currentSystemCalSpaceType) : this(manager, null, currentSystemCalSpaceType)
        {
        }

        /// <summary>
        /// A null source is ignored. Otherwise KeyPreview is turned on and HandleKeyDown is
        /// subscribed, so key presses reach this helper.
        /// </summary>
        public virtual void AddKeyCallThrough(IKeyCallThrough keyCallThrough)
        {
            if (keyCallThrough != null)
            {
                keyCallThrough.KeyPreview = true;
                keyCallThrough.KeyDown += HandleKeyDown;    
            }            
        }

        /// <summary>
        /// Unlike AddKeyCallThrough, this expects a non-null argument.
        /// </summary>
        public virtual void RemoveKeyCallThrough(IKeyCallThrough keyCallThrough)
        {
            keyCallThrough.KeyDown -= HandleKeyDown;
        }

        public void HandleKeyDown(Object obj, KeyEventArgs e)
        {
            if (ShouldShowVirtualScanDialog(e))
            {
                Shower shower = CreateShowerWithParentObj(obj);
                try
                {
                    string filePathName = shower.PopupOpenFileDialog(ResourceBundleATSIICore.GetResourceBundle().GetString("Open virtual handheld scan file."), null);

                    // Returns without broadcasting when the dialog gives no path.
                    if (filePathName == null)
                    {
                        return;
                    }                   
                    GetReflBytesFromFileLines(filePathName, out var bytes, out var polarizedBytes);
                    // Support for a measurement-start notification decides polarized mode. In that
                    // mode a second line is required, and the start is broadcast before the bytes.
                    // Otherwise any second line is discarded.
                    var isPolarized = m_manager.HandheldMeasurementStartNotificationSupported;
                    if (isPolarized && polarizedBytes == null)
                    {
                        shower.PopupErrorMessageBox(
                            new ApplicationException(
                                "Please select a file with at least 2 sets of reflectances (no filter, polarized)."));
                        return;
                    }

                    if (!isPolarized)
                    {
                        polarizedBytes = null;
                    }

                    if (isPolarized)
                    {
                        m_manager.BroadcastHandheldMeasurementStart();
                    }
                    
                    m_manager.BroadcastBytes(bytes, polarizedBytes, _currentSystemCalSpaceType.CurrentCalSpace);
                }
                catch (Exception ex)
                {
                    shower.PopupErrorMessageBox(ex);
                }
            }            
        }

        /// <summary>
        /// Each line is ASCII-encoded as a whole, and lines after the second are ignored. A
        /// one-line file leaves polarizedReflBytes null, and an empty file leaves both arrays null.
        /// </summary>
        private void GetReflBytesFromFileLines(string strPathName, out byte[] reflBytes, out byte[] polarizedReflBytes)
        {
            reflBytes = null;
            polarizedReflBytes = null;
            ArrayList pArrayLines = GetLinesFromFile(strPathName);

            for (int i = 0; i < pArrayLines.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        reflBytes = Encoding.ASCII.GetBytes((string)pArrayLines[i]);
                        break;

                    case 1:
                        polarizedReflBytes = Encoding.ASCII.GetBytes((string)pArrayLines[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// For example, Ctrl+F5 in virtual mode with no connected device gives false.
        /// </summary>
        protected virtual bool ShouldShowVirtualScanDialog(KeyEventArgs e)
        {
            return e.Control && e.KeyCode == System.Windows.Forms.Keys.F5 && m_manager.IsVirtualMode() && m_manager.IsDeviceConnected;
        }

        /// <summary>
        /// obj is the key event's sender. The as cast yields null for a sender that is not an
        /// IWin32Window, so the shower then has no owner.
        /// </summary>
        protected virtual Shower CreateShowerWithParentObj(Object obj)
        {
            return new Shower(obj as IWin32Window);
        }

        /// <summary>
        /// Reads every line of the file, in order, into an ArrayList of strings.
        /// </summary>
        protected virtual ArrayList GetLinesFromFile(string strPathName)
        {
            var objFile = new StreamReader(strPathName);
            string sLine;
            var arrText = new ArrayList();
            while ((sLine = objFile.ReadLine()) != null)
            {
                arrText.Add(sLine);
            }
            return arrText;
        }
    }
}
