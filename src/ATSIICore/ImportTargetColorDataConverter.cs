/*
 * Converts an imported target's colour data into the XRGA calibration space and rewrites its L, a
 * and b target values from the converted colour. A target qualifies only when the system runs in
 * XRGA, the target's own space is known, is not Reference and is not XRGA, and its colour data
 * holds reflectances. The user is asked per target with a yes/no dialog. An "apply to all" answer
 * is remembered in two fields and reused for later targets until Initialize clears them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GenericGUI;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;

namespace ATSIICore
{
    public class ImportTargetColorDataConverter : IImportTargetColorDataConverter
	{

		private readonly ICurrentSystemCalSpaceType _currentSystemCalSpace;
		private readonly IXRCalSpaceTransform	    _calSpaceTransform;
		private readonly Shower                     _shower;
		private readonly TarTolDataFactory          _tarTolDataFactory;

		/// <summary>
		/// Passed by reference to the dialog, so the dialog's apply-to-all choice is written
		/// straight into this field.
		/// </summary>
		private bool                                _applyResultForAll;
		private DialogResult                        _resultForAll;

		public ImportTargetColorDataConverter(ICurrentSystemCalSpaceType currentSystemCalSpace, IXRCalSpaceTransform calSpaceTransform, Shower shower)
            :this(currentSystemCalSpace, calSpaceTransform, shower, new TarTolDataFactory())
		{
		}

        public ImportTargetColorDataConverter(ICurrentSystemCalSpaceType currentSystemCalSpace, IXRCalSpaceTransform calSpaceTransform, Shower shower, TarTolDataFactory tarTolDataFactory)
        {
			_currentSystemCalSpace = currentSystemCalSpace;
			_calSpaceTransform = calSpaceTransform;
			_shower = shower;
            _tarTolDataFactory = tarTolDataFactory;

            Initialize();
		}

		public bool ApplyResultForAll
		{
			get { return _applyResultForAll; }
			set { _applyResultForAll = value; }
		}

		public DialogResult ResultForAll
		{
			get { return _resultForAll; }
			set { _resultForAll = value; }
		}

		public void Initialize()
		{
			ApplyResultForAll = false;
			// Ignore is only a default; it is returned only after ApplyResultForAll has been set
			// true, and a dialog answer then replaces it.
			ResultForAll = DialogResult.Ignore; // Ignore Converting the Profile's Targets
		}

		public bool DoesTargetNeedCalStandardTypeConversion(Target target)
		{
		    // Unknown and Reference spaces are never converted, even when the system runs in XRGA.
		    if (target.TargetColor.GetCalibrationSpaceType() is ECalSpaceType.ALRALIO_UNKNOWN or ECalSpaceType.Reference)
            {
                return false;
            }

			// All three must hold. For example, a system in XRGA with a target in another known
			// space that has no reflectance data gives false.
			return _currentSystemCalSpace.CurrentCalSpace == ECalSpaceType.ALRALIO_XRGA &&
					target.TargetColor.GetCalibrationSpaceType() != ECalSpaceType.ALRALIO_XRGA &&
					DoesTargetHaveReflectances(target.TargetColor);
		}

		public void ConvertTargetToXRGA(Target target)
		{
			foreach (var targetColor in target.GetTargetColors())
			{
				// Solid and paper patches hold their own data. Each entry is converted and its Lab
				// written into the targets, so with several entries the last entry's Lab is what
				// remains.
				if (targetColor.ColorType == ColorBar.EPatchType.SOLID || targetColor.ColorType == ColorBar.EPatchType.PAPER)
				{
					foreach (var colorData in targetColor.ColorDataList)
					{
						colorData.TransformToCalibrationSpace(_calSpaceTransform, ECalSpaceType.ALRALIO_XRGA);
						UpdateLabTargets(target, targetColor, colorData.GetLab());
					}
				}
				else
				{
					// Other patch types convert each component they support. Lab is taken once,
					// afterwards, from the combination.
					if (targetColor.SupportsColor1)
					{
						foreach (var colorData in targetColor.Color1.ColorDataList)
						{
							colorData.TransformToCalibrationSpace(_calSpaceTransform, ECalSpaceType.ALRALIO_XRGA);
						}
					}
					if (targetColor.SupportsColor2)
					{
						foreach (var colorData in targetColor.Color2.ColorDataList)
						{
							colorData.TransformToCalibrationSpace(_calSpaceTransform, ECalSpaceType.ALRALIO_XRGA);
						}
					}
					if (targetColor.SupportsColor3)
					{
						foreach (var colorData in targetColor.Color3.ColorDataList)
						{
							colorData.TransformToCalibrationSpace(_calSpaceTransform, ECalSpaceType.ALRALIO_XRGA);
						}
					}

					// Built only after every component has been converted, so the combined Lab
					// comes from XRGA data.
					var combine = targetColor.GetCombinedColorWithDefaultPaper();
					UpdateLabTargets(target, targetColor, combine.GetLab());
				}
			}
		}

		public DialogResult PromptForCalStandardTypeConversion(Target target)
		{
            // A remembered answer is returned without showing the dialog.
            if(ApplyResultForAll)
            {
                return ResultForAll;
            }

			// The colour name is placed into the localized warning text. The dialog may set
			// _applyResultForAll through the ref argument.
			var result = _shower.PopupYesNoApplyToAllMessageBox(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"), target.TargetColor.ColorName), ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"), ref _applyResultForAll);

            // The answer is kept only if the user ticked apply-to-all in this dialog.
            if (ApplyResultForAll)
            {
                ResultForAll = result;
            }
            
            return result;
		}

		//------------------------------------------------------------------------------------------------------------------
		private bool DoesTargetHaveReflectances(TargetColor targetColor)
		{
			// Only the first supported component decides the result. If Color1 is supported,
			// Color2 and Color3 are never examined.
			if (targetColor.ColorType == ColorBar.EPatchType.SOLID || targetColor.ColorType == ColorBar.EPatchType.PAPER)
			{
				return targetColor.ColorData.GetColorDataType() == ColorData.EColorDataType.EReflectances;
			}
			if (targetColor.SupportsColor1)
			{
				return targetColor.Color1.ColorData.GetColorDataType() == ColorData.EColorDataType.EReflectances;
			}
			if (targetColor.SupportsColor2)
			{
				return targetColor.Color2.ColorData.GetColorDataType() == ColorData.EColorDataType.EReflectances;
			}
			if (targetColor.SupportsColor3)
			{
				return targetColor.Color3.ColorData.GetColorDataType() == ColorData.EColorDataType.EReflectances;
			}
			return false;
		}

	    /// <summary>
	    /// Each L, a or b attribute the target has is replaced by a list holding one new entry.
	    /// That entry keeps the action and control tolerances of the current first entry and takes
	    /// its value from the given Lab. Any further entries are dropped. Attributes the target
	    /// lacks are left untouched.
	    /// </summary>
	    private void UpdateLabTargets(Target target, TargetColor targetColor, CIELABCOORD targetLabData)
	    {
            var attributeTypes = new System.Collections.Generic.List<EAttributeType>(target.GetAttributeTypes(targetColor));

            if(attributeTypes.Contains(EAttributeType.ATTRIBUTE_L))
				target[targetColor, EAttributeType.ATTRIBUTE_L] = new System.Collections.Generic.List<TarTolData> { _tarTolDataFactory.CreateTarTol(target[targetColor, EAttributeType.ATTRIBUTE_L][0].ActionTolerance, target[targetColor, EAttributeType.ATTRIBUTE_L][0].ControlTolerance, targetLabData.L, DeviceMeasurementCondition.CURRENT_CONDITON) };

            if (attributeTypes.Contains(EAttributeType.ATTRIBUTE_A))
				target[targetColor, EAttributeType.ATTRIBUTE_A] = new System.Collections.Generic.List<TarTolData> { _tarTolDataFactory.CreateTarTol(target[targetColor, EAttributeType.ATTRIBUTE_A][0].ActionTolerance, target[targetColor, EAttributeType.ATTRIBUTE_A][0].ControlTolerance, targetLabData.a, DeviceMeasurementCondition.CURRENT_CONDITON) };

            if (attributeTypes.Contains(EAttributeType.ATTRIBUTE_B))
				target[targetColor, EAttributeType.ATTRIBUTE_B] = new System.Collections.Generic.List<TarTolData> { _tarTolDataFactory.CreateTarTol(target[targetColor, EAttributeType.ATTRIBUTE_B][0].ActionTolerance, target[targetColor, EAttributeType.ATTRIBUTE_B][0].ControlTolerance, targetLabData.b, DeviceMeasurementCondition.CURRENT_CONDITON) };
	    }
	}
}
