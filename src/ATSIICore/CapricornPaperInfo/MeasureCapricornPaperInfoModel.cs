/*
 * Runs a paper measurement off the calling thread, checks it against the job's paper standard,
 * stores accepted results in the paper info container and reports every outcome through events.
 * PerformMeasurePaperCommand starts a thread that blocks in the measurer, then passes the result
 * to DoMeasurePaper, which calls the verifier with the two tolerances. Paper info, plus
 * reflectance color data when the M0 values are usable, is saved only after verification passes;
 * then the completion events fire. A mismatch or any exception fires the error event with a
 * message instead. When started by PerformMeasurePaperCommand, these events fire on that worker
 * thread.
 */
using System;
using System.Linq;
using System.Threading;
using ATSIICore.Jobs;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
	public class MeasureCapricornPaperInfoModel : IMeasureCapricornPaperInfoModel, IPaperMeasurementListener
	{
		public event GenericEventHandler MeasurePaperCompletedEvent;
		public event GenericEventWithStringHandler MeasurePaperErrorEvent;
		public event GenericEventHandler MeasureRequestFromModelEvent;
		public event PaperMeasurementEvent PaperMeasurementCompleted;

		/// <summary>
		/// Both start values are always overwritten by the constructor; the short constructor
		/// passes the same 10 and 0.5.
		/// </summary>
		private readonly double _maxPaperDeltaE = 10;
		private readonly double _maxPaperDensityDifference = .5;
		private readonly string _paperVerificationErrorMsg;
		private readonly ICapricornPaperInfoContainer paperInfoContainer;

		private readonly ICapricornPaperMeasurer paperMeasurer;
		private readonly IMeasureCapricornPaperInfoVerifier _paperInfoVerifier;
		private readonly IPaperRefls _paperRefls;
		private readonly IJobColorSettings _jobColorSettings;
		private readonly ICurrentMeasurementConditionHolder _measurementConditionHolder;

		public MeasureCapricornPaperInfoModel(
			ICapricornPaperInfoContainer paperInfoContainer,
			ICapricornPaperMeasurer paperMeasurer,
			IMeasureCapricornPaperInfoVerifier paperInfoVerifier,
			IPaperRefls paperRefls,
			IJobColorSettings jobColorSettings,
			ICurrentMeasurementConditionHolder measurementConditionHolder,
			string paperVerificationErrorMsg,
			double maxPaperDeltaE,
			double maxPaperDensityDifference)
		{
			this.paperInfoContainer = paperInfoContainer;
			this.paperMeasurer = paperMeasurer;
			_paperInfoVerifier = paperInfoVerifier;
			_paperRefls = paperRefls;
			_jobColorSettings = jobColorSettings;
			_measurementConditionHolder = measurementConditionHolder;
			_paperVerificationErrorMsg = paperVerificationErrorMsg;
			_maxPaperDeltaE = maxPaperDeltaE;
			_maxPaperDensityDifference = maxPaperDensityDifference;
		}

		/// <summary>
		/// Builds a two-line localized mismatch message joined by Environment.NewLine and uses 10
		/// as the deltaE limit and 0.5 as the density limit.
		/// </summary>
		public MeasureCapricornPaperInfoModel(ICapricornPaperInfoContainer paperInfoContainer,
			ICapricornPaperMeasurer paperMeasurer,
			IMeasureCapricornPaperInfoVerifier paperInfoVerifier,
			IPaperRefls paperRefls,
			IJobColorSettings jobColorSettings,
			ICurrentMeasurementConditionHolder measurementConditionHolder)
			: this(paperInfoContainer, paperMeasurer, paperInfoVerifier, paperRefls, 
			jobColorSettings, measurementConditionHolder,
			string.Concat(ResourceBundleATSIICore.GetResourceBundle().GetString(
				"Measured paper was inconsistent with the job's defined paper. " +
				"Verify position of the read head on the paper and try again."),
			Environment.NewLine,
			ResourceBundleATSIICore.GetResourceBundle().GetString(
			"If this problem continues, modify the job's defined paper in the Sheet Info section.")), 10, 0.5)
		{
			
        }

		/// <summary>
		/// The instrument-side request does not measure directly; the presenter handles
		/// MeasureRequestFromModelEvent exactly like a user press, including the calibration check.
		/// </summary>
		public void OnMeasurePaperRequestedFromInstrument()
		{
			GenericEventHandlerHelper.FireEvent(MeasureRequestFromModelEvent);
		}

		public void PerformMeasurePaperCommand()
		{
			// MeasurePaper blocks until the instrument finishes or times out, so a new thread
			// keeps the caller free; each call starts its own thread.
			Thread paperMeasurementThread = new Thread(DoMeasurePaper);
			paperMeasurementThread.Start();
		}

		public void CancelMeasurePaperCommand()
		{
			CloseMeasurePaperCommand();
		}

		/// <summary>
		/// Cancel and close both cancel the measurer. Cancelling on another thread lets a
		/// measurement that is blocked on the worker thread be released.
		/// </summary>
		public void CloseMeasurePaperCommand()
		{
			Thread paperMeasurementThread = new Thread(DoCancelMeasurePaper);
			paperMeasurementThread.Start();
		}

		private void DoMeasurePaper()
		{
			try
			{
				CapricornPaperMeasurement paperMeasurement = paperMeasurer.MeasurePaper();
				DoMeasurePaper(paperMeasurement);
			}
			catch (Exception ex)
			{
				// Measurer failures reach listeners only as the exception's message.
				FireMeasurePaperErrorEvent(ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when the measurement was accepted and stored. A cancelled measurement
		/// returns false and fires no event.
		/// </summary>
		public bool DoMeasurePaper(CapricornPaperMeasurement paperMeasurement)
		{
			try
			{
				if (paperMeasurement.IsCancelled)
				{
					return false;
				}
				else
				{
					ColorData paperStandard = _paperRefls.GetPaperColorData();
					EIllumObs illumObs = _jobColorSettings.GetIllumOBS();
					
					if (_paperInfoVerifier.IsPaperMeasurementCloseToStandard(paperMeasurement, 
						paperStandard, illumObs, _maxPaperDeltaE, _maxPaperDensityDifference))
					{
						// Paper info is stored even when no usable reflectances follow.
						paperInfoContainer.SetCapricornPaperInfo(paperMeasurement.MeasurementData.PaperInfo);
						
						if (IsPaperReflsAvailable(paperMeasurement))
						{
							// Only the M0 reflectances are used, tagged with the standard's
							// measurement condition rather than one taken from the measurement.
							ColorData paperMeasurements = new ColorData(
								paperMeasurement.MeasurementData.PaperReflsM0,
								illumObs,
								_jobColorSettings.GetDensityStatus(),
								_jobColorSettings.GetCalibrationSpaceType(), 
								paperStandard.ColorimetricMeasurementCondition);

							paperInfoContainer.SetPaperReflsFromPaperMeasurement(paperMeasurements);
						}
						
						FireMeasurePaperCompleteEvent(paperMeasurement);
						return true;
					}
					else
					{
						FireMeasurePaperErrorEvent(_paperVerificationErrorMsg);
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				FireMeasurePaperErrorEvent(ex.Message);
				return false;
			}
		}

		private void DoCancelMeasurePaper()
		{
			paperMeasurer.CancelMeasurePaper();
		}

		/// <summary>
		/// The result depends only on M0: it must have exactly 31 values, and at least one must be
		/// above 0. With M0 null and M1 set, the outer check passes but the result is false; 31
		/// zeros also give false.
		/// </summary>
		private static bool IsPaperReflsAvailable(CapricornPaperMeasurement paperMeasurement)
		{
			if ((paperMeasurement.MeasurementData.PaperReflsM0 ??
			     paperMeasurement.MeasurementData.PaperReflsM1 ??
			     paperMeasurement.MeasurementData.PaperReflsM3) != null)
			{
				if (paperMeasurement.MeasurementData.PaperReflsM0 != null &&
				    paperMeasurement.MeasurementData.PaperReflsM0.Length == 31)
				{
					return paperMeasurement.MeasurementData.PaperReflsM0.Any(refl => refl > 0.0);
				}
			}

			return false;
		}
		
		/// <summary>
		/// The parameterless event fires first, then PaperMeasurementCompleted with the measurement
		/// itself.
		/// </summary>
		private void FireMeasurePaperCompleteEvent(CapricornPaperMeasurement paperMeasurement)
		{
			GenericEventHandlerHelper.FireEvent(MeasurePaperCompletedEvent);
			
			// Copying the delegate to a local means an unsubscribe between the null check and the
			// call cannot cause a null invocation.
			PaperMeasurementEvent paperMeasurementEvent = PaperMeasurementCompleted;
            if (paperMeasurementEvent != null)
                paperMeasurementEvent(paperMeasurement);
		}

		private void FireMeasurePaperErrorEvent(string errorMessage)
		{
			GenericEventWithStringHandler handler = MeasurePaperErrorEvent;
			if (handler != null)
			{
				handler(errorMessage);
			}
		}
	}
}
