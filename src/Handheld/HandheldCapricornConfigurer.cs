/*
 * Wires the Capricorn spot-measurement pieces together and registers the resulting handheld device
 * with HandheldDeviceFactory. The station button's enable-state events are forwarded to an enabler
 * built on the same IO and command factory. The device receives the shared HandheldDeviceHelper,
 * the button, a runner that wraps the long measurement task with the wait dialog, the calibration
 * checker and the paper info monitor.
 */
using System.ComponentModel;
using ATSIICore;
using ATSIICore.Calibration;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.SpotMeasurement;
using ColorBar;
using GenericGUI;
using AlraLio.Utility;

namespace Handheld
{
	public class HandheldCapricornConfigurer
	{
		public static void Configure(
			ICapricornIO capricornIO,
			ICapricornCommandFactory capricornCommandFactory,
			ISynchronizeInvoke synchronizedInvoke,
			IReceiverSpotMeasurementStationButtonPushed stationButton,
			ShowerWaitDialog waitShower,
			bool inPressTool,
			ICalibrationChecker calibrationChecker,
			IDensityStatusContainer densityStatusContainer,
			ICapricornPaperInfoContainer paperInfoContainer,
			IPaperInfoMonitor paperInfoMonitor,
			IInstrumentOpticsType instrumentOpticsType)
		{
			CapricornSpotMeasurementEnabler capricornSpotMeasurementEnabler = new CapricornSpotMeasurementEnabler(capricornIO, capricornCommandFactory);
			stationButton.EnableStateChanged += capricornSpotMeasurementEnabler.SetEnabled;

			HandheldDeviceHelper handheldDeviceHelper = new HandheldDeviceHelper();
			// Outside the press tool, each listener change on the helper turns the button's
			// measurement push on or off to match HasListeners; inside it, no handler is attached.
			if (!inPressTool)
			{
				handheldDeviceHelper.ListenerChanged +=
					delegate
						{
							bool hasListeners = handheldDeviceHelper.HasListeners;
							stationButton.SetEnableStationButtonPushedForMeasurement(hasListeners);
						};
			}

			HandheldDeviceFactory.SetHandheldDeviceCapricorn(new HandheldDeviceCapricorn(
				synchronizedInvoke,
				handheldDeviceHelper,
				stationButton,
				new CapricornSpotMeasurementRunner(
					new CapricornSpotMeasurementLongTask(capricornIO, capricornCommandFactory, new SimpleResultErrorChecker(), 
					densityStatusContainer, paperInfoContainer, instrumentOpticsType), waitShower),
				calibrationChecker,
				paperInfoMonitor));
		}
	}
}
