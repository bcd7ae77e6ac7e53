/*
 * Holds the last event built from broadcast bytes so that a virtual device can return it later.
 */
namespace Handheld
{
	using System.Collections.Generic;
	using ATSIICore;
	using AlraLio.ColorEnumerations;

	public class HandheldDeviceVirtualBase
	{
		public static readonly string VIRTUAL_DEVICE_NAME = "VIRTUAL";

		/// <summary>
		/// Null until the first successful SetEventFromBroadcastBytes call.
		/// </summary>
		private EventHandheld m_event;

		public void SetEventFromBroadcastBytes(byte[] reflBytes, byte[] polarizedReflBytes, ECalSpaceType calSpaceType)
		{
			// Throws InstrumentCommandException unless exactly 31 decimal numbers are found,
			// leaving any earlier event in place.
			double[] reflectance = InstrumentHandheld5XX.ParseCommandResponse(reflBytes);
			m_event = new EventHandheld(new List<HandheldData>
				{
					new HandheldData(
						reflectance,
						calSpaceType,
						DeviceMeasurementCondition.Nondefined,
						DeviceMeasurementCondition.Nondefined),
				});
		}

		public EventHandheld GetEvent()
		{
			return m_event;
		}
	}
}
