using System;
using ATSIICore.Targets;
using System.Windows.Forms;

namespace ATSIICore
{
    /// <summary>
    /// Encapsulates all logic and UI to convert imported target color data from 
    /// a non-XRGA calibration standard type (i.e. P2P18) to XRGA.
    /// </summary>
    public interface IImportTargetColorDataConverter
    {
        /// <summary>
        /// Get the state of the object ready to handle imports
        /// </summary>
        void Initialize();

        /// <summary>
        /// Check if the target needs to be converted to XRGA
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        bool DoesTargetNeedCalStandardTypeConversion(Target target);

        /// <summary>
        /// Convert the given target to XRGA
        /// </summary>
        /// <param name="target"></param>
        void ConvertTargetToXRGA(Target target);

        /// <summary>
        /// Prompt the user to decide if the capture color should also be converted 
        /// to XRGA
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        DialogResult PromptForCalStandardTypeConversion(Target target);
    }
}
