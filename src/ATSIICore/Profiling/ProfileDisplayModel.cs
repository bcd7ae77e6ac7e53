/*
 * Estimates how colors will appear on the monitor by building a transform from a default source
 * profile to a monitor profile, using the media-relative colorimetric intent. The first instance
 * created registers a fixed set of default profiles with the global CMM storage, and a static flag
 * stops later instances from repeating that work. The monitor profile is loaded on first use from
 * the system display profile, or taken from the default RGB profile, unless a caller has supplied
 * one through SetUpMonitorProfile. Dispose releases whichever monitor profile is held.
 */
using System;
using System.Data;
using AlraLio.Localization;
using ProxyPort;

namespace ATSIICore.Profiling
{
    /// <summary>
    /// Estimates how reference and measured colors are shown on the monitor.
    /// </summary>
    public class ProfileDisplayModel : IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Set only after all seven default profiles have registered, so if any of them throws, the
        /// next construction runs the whole registration again.
        /// </summary>
        private static bool _sSetupDefaultProfiles;

        #endregion

        #region Fields

        private CMgProfileStream _monitorProfile;

        #endregion

        #region Static Methods

        private static void Initialize()
        {
            if (_sSetupDefaultProfiles) { return; }

            // Paths are joined with backslashes here and converted to the platform separator in
            // OpenAndSetDefaultProfile.
            string defaultProfilesDir = GetDefaultProfileDirectory();
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Colorvale Generic Lab Profile.icm", mgColorSpace.mg_CS_LabV2);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Colorvale Generic RGB Profile.icm", mgColorSpace.mg_CS_RGB);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Colorvale Generic CMYK profile.icm", mgColorSpace.mg_CS_CMYK);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Def5Color.icm", mgColorSpace.mg_CS_5color);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Def6Color.icm", mgColorSpace.mg_CS_6color);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Def7Color.icm", mgColorSpace.mg_CS_7color);
            OpenAndSetDefaultProfile(defaultProfilesDir + "\\Def8Color.icm", mgColorSpace.mg_CS_8color);

            _sSetupDefaultProfiles = true;
        }

        /// <summary>
        /// Tries a DefaultProfiles folder under the current directory first, then a fixed folder on
        /// the drive of the current directory. Failing both, it returns that fixed folder on the
        /// drive of the executing assembly without checking that it exists. The drive is taken as
        /// the first two characters, so a current directory of C:\Work gives C:.
        /// </summary>
        private static string GetDefaultProfileDirectory()
        {           
            string currentDir = System.IO.Directory.GetCurrentDirectory();
            
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(System.IO.Path.Combine(currentDir, "DefaultProfiles"));
            if (info.Exists) { return info.FullName; }
            
            info = new System.IO.DirectoryInfo(currentDir.Substring(0, 2) + @"\svn\Printing\IntelliTrax\trunk\Setup\DefaultProfiles");
            if (info.Exists) { return info.FullName; }
            
            // CodeBase is a file URI, so stripping the scheme leaves a path such as
            // D:/bin/app.dll, whose first two characters, D:, become the drive.
            return System.Reflection.Assembly.GetExecutingAssembly().CodeBase.Replace("file:///", "").Substring(0, 2) + @"\svn\Printing\IntelliTrax\trunk\Setup\DefaultProfiles";
        }

        /// <summary>
        /// Opens the profile read-only with read sharing, then registers it as the default for the
        /// given color space. If the open fails, an ApplicationException with a localized message
        /// is thrown and the original exception is dropped.
        /// </summary>
        private static void OpenAndSetDefaultProfile(string strPath, mgColorSpace mgColorSpace)
        {
            CMgProfileStream profileStream = new CMgProfileStream();
            strPath = strPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);

            try
            {
                profileStream.Open(strPath, mgFileAccess.mg_access_Read, mgFileShare.mg_share_Read);
            }
            catch
            {
                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to open file {0}. Profiling was not configured correctly."), strPath));
            }

            // Allows up to five registration attempts: a success sets the counter to zero, which
            // ends the loop, and the fifth failure throws.
            int iTrys = 5;
            while (iTrys > 0)
            {
                try
                {
                    CMgCmmGlobalStorage.set_DefaultProfile(mgColorSpace, profileStream);
                    iTrys = 0;
                }
                catch
                {
                    iTrys = iTrys - 1;
                    if (iTrys == 0)
                    {
                        throw new ApplicationException(string.Format("Failed to set default profile file {0}. Profiling was not configured correctly.", strPath));
                    }
                }
            }
        }

        #endregion

        #region Constructor

        public ProfileDisplayModel()
        {
            Initialize();
        }

        #endregion

		/// <summary>
		/// Sets the monitor profile as the one currently used by the system.
		/// </summary>
		private void SetSystemMonitorProfile()
		{
			if (_monitorProfile != null)
			{
				_monitorProfile.Dispose();
			}
			_monitorProfile = new CMgProfileStream();

			string monitorProfileName = CMgSystemTools.GetDisplayProfileName();
			// With an empty display profile name, the default RGB profile registered in Initialize
			// serves as the monitor profile.
			if (monitorProfileName.Equals(""))
			{
                _monitorProfile = CMgCmmGlobalStorage.get_DefaultProfile(mgColorSpace.mg_CS_RGB);
				return;
			}

			_monitorProfile.Open(monitorProfileName, mgFileAccess.mg_access_Read, mgFileShare.mg_share_Read);
		}

        #region IDisposable Methods

        /// <summary>
        /// Suppresses finalization, then releases the monitor profile. Dispose(bool) ignores its
        /// flag and sets the field to null, so a repeated call does nothing and a later estimate
        /// loads the system profile again.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
            Dispose(true);
        }

        private void Dispose(bool bDisposing)
        {
            if (_monitorProfile != null)
            {
                _monitorProfile.Dispose();
                _monitorProfile = null;
            }
        }

        #endregion

		/// <summary>
		/// Sets the monitor profile used for converting colors to RGB on the monitor.
		/// </summary>
		/// <param name="monitorProfile">The monitor profile.</param>
		public void SetUpMonitorProfile(CMgProfileStream monitorProfile)
		{
			// The model keeps this stream and disposes it in Dispose, so ownership passes to the
			// model. A stream already held is replaced without being disposed.
			_monitorProfile = monitorProfile;
		}

        /// <summary>
        /// Takes the source color space from the first color only, so the array must be non-empty
        /// and hold a single color type. Colors are translated through the default profile for that
        /// space to the monitor profile.
        /// </summary>
        public mgColor[] EstimateDisplayReferenceColors(mgColor[] srcColors)
        {
			mgColorSpace colorSpace = CMgColorTools.ColorTypeToColorSpace(srcColors[0].type);
            CMgProfileStream[] streams = new CMgProfileStream[2];
			streams[0] = CMgCmmGlobalStorage.get_DefaultProfile(colorSpace);
			if (_monitorProfile == null)
			{
				SetSystemMonitorProfile();
			}
			streams[1] = _monitorProfile;

            CMgTransform transform = new CMgTransform();

            transform.BuildTransform(streams, mgRenderingIntent.mg_mediaRelColorimetric);

            return transform.TranslateColors(srcColors);
        }

        /// <summary>
        /// Spectral patches are converted to Lab under the standard illuminant mapped from it and
        /// obs. Lab patches are used as they are, and it and obs are then not read. Only the first
        /// patch's type is checked.
        /// </summary>
        public mgColor[] EstimateDisplaySpectroColors(mgPatchData[] srcColors, mgIlluminantType it, mgObserver obs)
        {
            mgPatchData[] srcRGB;

            // first check if the srcColors are spectral,
            if (srcColors[0].type == mgPatchType.mg_PT_spectral)
            {
                mgIlluminant ill = CMgSpectralTools.MapStdIlluminant(it, obs);
                srcRGB = CMgSpectralTools.SpectroToLab(srcColors, obs, ill);
            }
            // or if they are lab-measurements
            else if (srcColors[0].type == mgPatchType.mg_PT_Lab)
            {
                srcRGB = srcColors;
            }
            // if not throw exception
            else
            {
                throw new ArgumentException("Invalid mgPatchData[] must be of type spectral or lab");
            }

            // declare a profile stream for the max profile and for the monitor profile
            CMgProfileStream[] streams = new CMgProfileStream[2];

            // open the max profile
            streams[0] = CMgCmmGlobalStorage.get_DefaultProfile(mgColorSpace.mg_CS_LabV2);

            // open the display pofile
			if (_monitorProfile == null)
			{
				SetSystemMonitorProfile();
			}
			streams[1] = _monitorProfile;

            // declare a transform between max and display
            CMgTransform transform = new CMgTransform();

            // build the transform
            transform.BuildTransform(streams, mgRenderingIntent.mg_mediaRelColorimetric);

            // declare an array of colors for the result
            mgColor[] extRGB = new mgColor[srcRGB.Length];

            // Copies only L, a and b into Lab-typed colors for the Lab-to-monitor transform;
            // srcRGB holds Lab values at this point.
            for (int i = 0; i < srcRGB.Length; i++)
            {
                extRGB[i].type = mgColorType.mg_clr_Lab;
                extRGB[i].vals.Lab.L = srcRGB[i].vals.Lab.L;
                extRGB[i].vals.Lab.a = srcRGB[i].vals.Lab.a;
                extRGB[i].vals.Lab.b = srcRGB[i].vals.Lab.b;
            }

            // translate the colors (from max to display RGB)
            return transform.TranslateColors(extRGB);
        }
    
    }																			
}																				
