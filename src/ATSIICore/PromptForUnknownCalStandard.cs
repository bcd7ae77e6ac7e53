/*
 * Same unknown-calibration prompt, but the dialog can also tick an apply-to-all flag. Once that
 * flag is set, the chosen space is remembered and returned for every later color without asking,
 * until Initialize clears it.
 */
using GenericGUI;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using System.Windows.Forms;


namespace ATSIICore
{
	public class PromptForUnknownCalStandard : IPromptForUnknownCalStandard
	{
		readonly Shower _shower;
		bool			_applyResultForAll;
		ECalSpaceType	_resultForAll;

		public PromptForUnknownCalStandard(Shower	shower)
		{
			_shower	= shower;
			Initialize();
		}

		public void Initialize()
		{
			_applyResultForAll	= false;
			_resultForAll		= ECalSpaceType.NoneSpecified;
		}

		public bool ApplyResultForAll
		{
			get
			{
				return	_applyResultForAll;
			}
			set
			{
				_applyResultForAll	= value;
			}
		}

		public ECalSpaceType ResultForAll
		{
			get
			{
				return	_resultForAll;
			}
			set
			{
				_resultForAll	= value;
			}
		}

		/// <summary>
		/// Example: if the first color is answered Yes with apply-to-all ticked, the flag is set
		/// through the ref argument and OpticalBrightenerCut_ISO_5_4 is stored. The next colors
		/// then get it silently. A Cancel with the flag ticked stores NoneSpecified the same way.
		/// </summary>
		public ECalSpaceType PromptForColor(string colorName)
		{
			if(ApplyResultForAll)
			{
				return	ResultForAll;
			}

			DialogResult	result		= _shower.PopupYesNoApplyToAllMessageBox(string.Format(ResourceBundleATSIICore.GetResourceBundle().
                GetString("IMPORT_UNKNOWN_CALSPACE"), colorName), ref _applyResultForAll);
			ECalSpaceType	resultantCalSpace	= GetCalSpaceForPrompt(result);
			if(ApplyResultForAll)
			{
				ResultForAll	= resultantCalSpace;
			}
			return				resultantCalSpace;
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
