/*
 * Checks a job's ink and paper color data against the job's own illuminant/observer, density
 * status, calibration space and measurement conditions, and checks the system calibration space
 * against the job's. Validate is the entry point: it may first ask about an XRGA mismatch, then
 * walks each ink well side and each paper side, passing every color's data list to
 * ValidateColorData. Failures surface as exceptions, some of them after a yes/no dialog shown
 * through the Shower. Accepting a dialog can rewrite values on the color data in place or turn off
 * the XRGA warning option. ValidateMeasurementConditions is separate and only warns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using System.Windows.Forms;
using Handheld;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Collections;
using ATSIICore.Inks;
using ATSIICore.Util;
using ATSIICore.Jobs.Exceptions;
using GenericGUI;

namespace ATSIICore.Jobs
{
	/// <summary>
	/// Used to validate a jobs patches and calibration standard
	/// Example:  
	///		JobValidator jv = new JobValidator(shower, defaultSystemCalSpace, pressToolOptions);
	///		jv.Validate(job);
	///	This will throw an exception if the job contains inkwell measurement data that
	///	are not of the same types.
	/// </summary>
	public class JobValidator
	{
		/// <summary>
		/// Shows every popup in this class; the public constructor rejects null here.
		/// </summary>
		private readonly Shower _shower;
		/// <summary>
		/// Read by Validate with no null check, so it must be non-null before Validate runs.
		/// </summary>
		private readonly IDefaultSystemCalSpaceType _defaultSystemCalSpace;
		/// <summary>
		/// Read by ValidateMeasurementConditions and by Validate, which may also clear its
		/// ShowJobLoadingXRGAWarnings flag.
		/// </summary>
		private readonly IPressToolOptions _pressToolOptions;


		public JobValidator(Shower shower, IDefaultSystemCalSpaceType defaultSystemCalSpace, IPressToolOptions pressToolOptions)
		{
			if (shower == null)
				throw new ArgumentNullException("shower");

			_shower = shower;
			_defaultSystemCalSpace = defaultSystemCalSpace;	
			_pressToolOptions = pressToolOptions;
		}

		/// <summary>
		/// Leaves all three fields null, although the public methods read them without checks.
		/// </summary>
		protected JobValidator()
		{
		}

		/// <summary>Validates calibration standard and measurement data.  Will popup dialogs to user
		/// if errors are found.  If the user chooses not to accept the settings, then an exception is thrown.</summary>
		public void Validate(Job job)
		{
			if (job == null)
				throw new ArgumentNullException("job");

			// Job-level settings are read once and passed to every color check below, so every ink
			// and paper side is compared with the same expected values.
			EIllumObs illumObsJob = job.GetIllumOBS();
			EDensityStatus densityStatusJob = job.GetDensityStatus();
			ECalSpaceType calSpaceTypeJob = job.GetCalibrationSpaceType();
			DeviceMeasurementCondition colorMC = job.ColorimetricMeasurementCondition;
			DeviceMeasurementCondition densMC = job.DensitometricMeasurementCondition;

			
			// Validate Calibration Standard
			ECalSpaceType ecstSystemCalSpace = _defaultSystemCalSpace.GetDefaultSystemCalSpaceType();

			// The prompt appears only when the system default is XRGA, the job's space differs,
			// and warnings are enabled. A non-XRGA system never prompts here, whatever the job's
			// space is.
			if ((ecstSystemCalSpace == ECalSpaceType.XRGA) &&
				(calSpaceTypeJob != ecstSystemCalSpace) && _pressToolOptions.ShowJobLoadingXRGAWarnings)
			{

				bool isChecked = false;
				DialogResult dr = _shower.PopupYesNoApplyToAllMessageBox(
					ResourceBundleATSIICore.GetResourceBundle().GetString("SystemCalSpaceTypeDoesNotMatchJobCalSpaceType"),
					ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"),
					ResourceBundleATSIICore.GetResourceBundle().GetString("DoNotShowWarningAgain"), ref isChecked);

				// Either Yes or OK counts as acceptance; any other result cancels the job.
				bool acceptChange = (dr == DialogResult.Yes || dr == DialogResult.OK);

				// The do-not-show box is honoured only on acceptance, so ticking it and answering
				// No leaves the warnings enabled.
				if (isChecked & acceptChange)
					_pressToolOptions.ShowJobLoadingXRGAWarnings = false;

				if (acceptChange == false)
				{
					// This is thrown before any color data is examined, so a cancelled job has
					// nothing rewritten.
					throw new ExceptionJobValidation("User cancelled job.");
				}
			}
			
			// A perfecting job's two sides are selected by true and false. Both ink sets are
			// validated, true first, and the first exception stops the rest.
			if (job is JobPerfecting)
			{
				ValidateInkWells(((JobPerfecting)job).GetInkWellsInterface(true), illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
				ValidateInkWells(((JobPerfecting)job).GetInkWellsInterface(false), illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
			}
			else
			{
				ValidateInkWells(job.GetInkWellsInterface(), illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
			}

			// Paper checks run only after all ink wells pass. The paper name has its sheet-side
			// marker stripped before it goes into messages.
			if (job is JobPerfecting)
			{
				ValidateColorData((job as JobPerfecting).GetPaper(true).ColorDataList,
					TargetColorNamer.RemoveSheetSideFromPaperName((job as JobPerfecting).GetPaper(true).ColorName),
					(job as JobPerfecting).GetPaper(true).ColorGroupName, illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
				ValidateColorData((job as JobPerfecting).GetPaper(false).ColorDataList,
					TargetColorNamer.RemoveSheetSideFromPaperName((job as JobPerfecting).GetPaper(false).ColorName),
					(job as JobPerfecting).GetPaper(false).ColorGroupName, illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
			}
			else
			{
				ValidateColorData(job.GetPaperFront().ColorDataList,
					TargetColorNamer.RemoveSheetSideFromPaperName(job.GetPaperFront().ColorName),
					job.GetPaperFront().ColorGroupName, illumObsJob, densityStatusJob, calSpaceTypeJob, colorMC, densMC);
			}
		}

		/// <summary>
		/// Only shows warnings and never throws or changes the job; job must be non-null.
		/// </summary>
		public void ValidateMeasurementConditions(Job job)
		{
			// Check to see if the Job's Measurement Conditions are the same as the System.

			DeviceMeasurementCondition systemColorMeasCondition = _pressToolOptions.GetSystemColorimetricMeasurementCondition();
			DeviceMeasurementCondition systemDensMeasCondition = _pressToolOptions.GetSystemDensitometricMeasurementCondition();

			// The colorimetric and densitometric conditions are compared independently, so one
			// call can show two popups.
			if (job.ColorimetricMeasurementCondition != systemColorMeasCondition)
			{
				string strPopupMsg = string.Format(
					ResourceBundleATSIICore.GetResourceBundle().GetString("ColorimetricMeasCondMismatch"),
					MeasurementConditionUtility.GetDescription(job.ColorimetricMeasurementCondition),
					MeasurementConditionUtility.GetDescription(systemColorMeasCondition));

				_shower.PopupMessageBoxWithTitle(strPopupMsg, ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"));
			}

			if (job.DensitometricMeasurementCondition != systemDensMeasCondition)
			{
				string strPopupMsg = string.Format(
					ResourceBundleATSIICore.GetResourceBundle().GetString("DensitometricMeasCondMismatch"),
					MeasurementConditionUtility.GetDescription(job.DensitometricMeasurementCondition),
					MeasurementConditionUtility.GetDescription(systemDensMeasCondition));

				_shower.PopupMessageBoxWithTitle(strPopupMsg, ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"));
			}
		}


		/// <summary>
		/// Validates each occupied ink well's color data through ValidateColorData; an exception
		/// from one well propagates and skips the remaining wells.
		/// </summary>
		public void ValidateInkWells(InkWellsInterface inkWells, EIllumObs illumObsExpected, EDensityStatus densityStatusExpected,
							ECalSpaceType calSpaceTypeExpected, DeviceMeasurementCondition expectedColorMeasCondition,
							DeviceMeasurementCondition expectedDensMeasCondition)
		{
			if (inkWells == null)
				throw new ArgumentNullException("inkWells");

			int startLocation = inkWells.StartLocation;
			// Covers exactly 16 consecutive positions from StartLocation; for example,
			// StartLocation 1 covers 1 through 16 and StartLocation 0 covers 0 through 15.
			for (int i = startLocation; i < (16 + startLocation); i++)
			{
				Ink ink = inkWells.GetInk(i);
				// Empty wells give null and are skipped.
				if (ink != null)
				{
					ValidateColorData(ink.GetInkColorList(),
						TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(ink.GetColorName()),
						ink.GetColorGroupName(), illumObsExpected, densityStatusExpected,
						calSpaceTypeExpected, expectedColorMeasCondition, expectedDensMeasCondition);
				}
			}
		}

		/// <summary>
		/// From one color's data list, takes the first entry matching the expected colorimetric
		/// condition and the first matching the expected densitometric condition. It then checks
		/// calibration space on the colorimetric entry, and illuminant/observer and density status
		/// on the pair.
		/// </summary>
		public void ValidateColorData(IList<ColorData> cds, string strColorName, string strColorGroupName, EIllumObs illumObsExpected,
								  EDensityStatus densityStatusExpected, ECalSpaceType calSpaceTypeExpected, 
									DeviceMeasurementCondition expectedColorimetricMC, DeviceMeasurementCondition expectedDensitometricMC)
		{
			if (cds == null)
				throw new ArgumentNullException("cds");
			if (strColorName == null)
				throw new ArgumentNullException("strColorName");
			if (strColorGroupName == null)
				throw new ArgumentNullException("strColorGroupName");

			// Message prefix built from a resource entry keyed by its own format text. Later
			// branches append to it, so it ends with a space.
			string strLJobLoadError = string.Format(
				ResourceBundleATSIICore.GetResourceBundle().GetString("[{0}] found in library [{1}]"),
				strColorName,
				strColorGroupName) + " ";

			// All is true when no entry matches, including for an empty list, so an empty cds
			// always throws this mismatch.
			bool colorMeasCondMismatch = cds.All(cd => cd.ColorimetricMeasurementCondition != expectedColorimetricMC);
			if (colorMeasCondMismatch)
			{
				throw new ExceptionMeasurementConditionMismatch(string.Format(
					ResourceBundleATSIICore.GetResourceBundle().GetString("MismatchColorimetricMeasurementCondition"),
					MeasurementConditionUtility.GetDescription(expectedColorimetricMC),
					strLJobLoadError));
			}

			// First cannot fail here, because the check above proved that at least one entry
			// matches.
			ColorData actualNewColorData = cds.First(cd => cd.ColorimetricMeasurementCondition == expectedColorimetricMC);

			bool densMeasCondMismatch = cds.All(cd => cd.DensitometricMeasurementCondition != expectedDensitometricMC);
			if (densMeasCondMismatch)
			{
				throw new ExceptionMeasurementConditionMismatch(string.Format(
					ResourceBundleATSIICore.GetResourceBundle().GetString("MismatchDensitometricMeasurementCondition"),
					MeasurementConditionUtility.GetDescription(expectedDensitometricMC),
					strLJobLoadError));
			}

			// This may be a different entry from actualNewColorData. With entry A matching only
			// the densitometric condition and entry B matching only the colorimetric one,
			// illuminant/observer and calibration space come from B and density status comes from
			// A.
			ColorData actualNewCalorData = cds.First(cd => cd.DensitometricMeasurementCondition == expectedDensitometricMC);

			// Determine if the illuminant observer and density status differ from the job.
			bool isIllumObsInvalid = actualNewColorData.GetIllumObs() != illumObsExpected;
			bool isDensityStatusInvalid = actualNewCalorData.GetDensityStatus() != densityStatusExpected;

			// An Unknown calibration space on the data passes. Any other value must equal the
			// job's, or the load fails at once without a dialog, before the illuminant and density
			// checks run.
			if ((actualNewColorData.GetCalibrationSpaceType() != ECalSpaceType.Unknown) &&
				 (actualNewColorData.GetCalibrationSpaceType() != calSpaceTypeExpected))
			{
				// The message names the direction: XRGA ink in a non-XRGA job, otherwise non-XRGA
				// ink in an XRGA job.
				if (actualNewColorData.GetCalibrationSpaceType() == ECalSpaceType.XRGA)
					strLJobLoadError += ResourceBundleATSIICore.GetResourceBundle().GetString("JobLoadErrorXRGAInkNonXRGAJob");
				else
					strLJobLoadError += ResourceBundleATSIICore.GetResourceBundle().GetString("JobLoadErrorNonXRGAInkXRGAJob");

				throw new ExceptionJobValidationCalibrationStandard(strLJobLoadError);
			}

			// If the illuminant observer and/or the density status differ, ask user to continue loading 
			// with different settings for I/O and/or density status.
			bool bShowDialog = true;
			// Exactly one message variant is appended. When both values match, no dialog is shown
			// and the method returns normally.
			if (isIllumObsInvalid && isDensityStatusInvalid)
			{
				strLJobLoadError += string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("has invalid illuminant observer [{0}] and an invalid density status [{1}]."), actualNewColorData.GetIllumObs(), ResourceBundleEDensityStatus.GetResourceBundle().GetString(actualNewCalorData.GetDensityStatus()));
			}
			else if (isIllumObsInvalid)
			{
				strLJobLoadError += string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("has invalid illuminant observer [{0}]."), actualNewColorData.GetIllumObs());
			}
			else if (isDensityStatusInvalid)
			{
				strLJobLoadError += string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("has invalid density status [{0}]."), ResourceBundleEDensityStatus.GetResourceBundle().GetString(actualNewCalorData.GetDensityStatus()));
			}
			else
			{
				bShowDialog = false;
			}

			// Appended in every case, but displayed only when bShowDialog is set.
			strLJobLoadError = strLJobLoadError + String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("The current job's illuminant observer and density status are {0} and {1}"), illumObsExpected.ToString(), ResourceBundleEDensityStatus.GetResourceBundle().GetString(densityStatusExpected)) + "\r\n\r\n" +
				ResourceBundleATSIICore.GetResourceBundle().GetString("Loading this job could lead to inconsistent data.  Would you like to override your settings with the settings found in the job and continue to load?");

			if (bShowDialog)
			{
				bool bProceedWithJobLoad = _shower.PopupYesNoMessageBox(strLJobLoadError,
					ResourceBundleATSIICore.GetResourceBundle().GetString("Job Validation Error"));

				if (bProceedWithJobLoad)
				{
					// On Yes, both chosen entries are overwritten with the job's values, even the
					// one that already matched, so later reads of this color data agree with the
					// job.
					actualNewColorData.SetIllumObs(illumObsExpected);
					actualNewCalorData.SetDensityStatus(densityStatusExpected);
				}
				else
				{
					// Refusing ends validation with the base validation exception, which reaches
					// the caller through Validate unchanged.
					throw new ExceptionJobValidation("Could not validate job.");
				}
			}
		}
	}
}
