/*
 * Asks the user, once per color, how a color with an unknown calibration standard should be
 * imported, using a yes/no/cancel box. Yes maps to the ISO 5.4 optical brightener cut space, No to
 * the legacy space, and anything else to NoneSpecified.
 */
using GenericGUI;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using System.Windows.Forms;

namespace ATSIICore
{
	public class PromptForSingleUnknownCalStandard : IPromptForUnknownCalStandard
	{
		readonly Shower _shower;

		public PromptForSingleUnknownCalStandard(Shower	shower)
		{
			_shower	= shower;
			Initialize();
		}

		/// <summary>
		/// Empty; this class holds no state to reset.
		/// </summary>
		public void Initialize()
		{
		}

		public ECalSpaceType PromptForColor(string colorName)
		{
			DialogResult	result	= _shower.PopupYesNoCancelMessageBox(string.Format(ResourceBundleATSIICore.GetResourceBundle().
                GetString("IMPORT_UNKNOWN_CALSPACE"), colorName), ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"));
			return	GetCalSpaceForPrompt(result);
		}

		ECalSpaceType GetCalSpaceForPrompt(DialogResult result)
		{
			switch(result)
			{
				case DialogResult.Yes:
					return	ECalSpaceType.OpticalBrightenerCut_ISO_5_4;
				case DialogResult.No:
					return	CalSpaceTypeUtility.GetLegacyCalSpace();
				default:
					return	ECalSpaceType.NoneSpecified;
			}
		}
	}

}
