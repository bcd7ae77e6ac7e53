/*
 * Adds an enable-state change event and a spot measurement mode flag to the station button
 * enabler.
 */
using AlraLio.Utility;

namespace ATSIICore
{
	public interface IReceiverSpotMeasurementStationButtonPushed : ISimpleStationButtonPushedEnabler
	{
		event GenericEventWithBoolHandler EnableStateChanged;

		bool SpotMeasurementModeEnabled { get; set; }
	}
}
