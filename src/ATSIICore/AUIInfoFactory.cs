using System;
using AlraLio.ATSIICore.Installer;
using AlraLio.Utility.Application;
using AlraLio.Utility.AUI;

namespace ATSIICore
{
    public class AUIInfoFactory
    {
        /// <summary>
        /// For Belrero builds this also writes the composed AUI string into installInfo. Otherwise
        /// installInfo is only read.
        /// </summary>
        virtual public IAUIInfo GetAUIInfo(InstallInfo installInfo, AUIUtility auiUtility)
        {
            if (auiUtility.IsBelreroApplication())
            { 
                installInfo.AUI = GetBelreroAUIString(auiUtility, auiUtility.GetBelreroApplicationLevel());
                return new BelreroAUIInfo(auiUtility.GetBelreroApplicationLevel());
            }
            return new AlraLio.AUI.AUIInfo(installInfo.ProductCode);
        }

        private static string GetBelreroAUIString(AUIUtility auiUtility, int iAppLevel)
        {
            // Belrero mixes line numbers into it's AUI, so we do it here. 
            // 2223-1 Belrero CTX
            // 2290-3 Belrero ITX
            // Currently the levels available 10,20,21 CTX 56 ITX.
            if (auiUtility.IsBelreroITX())
            {
                // For ITX at level 56 this gives "2290-3000-0000-0000-0056". The level is not
                // padded, so a one-digit level yields a shorter string.
                return String.Format("{0}000-0000-0000-00{1}", "2290-3", iAppLevel);
            }
            return String.Format("{0}000-0000-0000-00{1}", "2223-1", iAppLevel);
        }
    }
}
